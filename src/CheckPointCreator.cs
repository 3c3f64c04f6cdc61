/*
 * Keeps a pool of ten checkpoints, moving them between a queue of idle ones and a list of active
 * ones. Activate places a whole batch along the ring, spread out from a start angle.
 * CheckPoint.Deactivate later returns each one here after its fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CheckPointCreator : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public static CheckPointCreator Instance;
	public CheckPoint prCheckPoint;
	public Transform outerCircleTransform;
	public Queue<CheckPoint> checkPointQueue;
	public List<CheckPoint> checkPointList;

	public int count = 0;

	void Awake()
	{
		Instance = this;

		checkPointQueue = new Queue<CheckPoint> ();
		checkPointList = new List<CheckPoint> ();

		for (int i = 0; i < 10; i++) 
		{
			CheckPoint checkPoint = Instantiate (prCheckPoint);
			checkPoint.transform.SetParent (outerCircleTransform);
			checkPoint.name = "CheckPoint_" + i;
			checkPoint.gameObject.SetActive (false);

			checkPointQueue.Enqueue (checkPoint);
		}
	}
		
	public void Activate(int _direction, int _count, float _deg)
	{
		if (checkPointQueue.Count <= 0)
			return;

		// A new batch starts only after every checkpoint of the last one has been deactivated, as
		// each Deactivate lowers count.
		if (count > 0)
			return;

		count = 0;


		for (int i = 0; i < _count; i++) 
		{
			CheckPoint checkPoint = checkPointQueue.Dequeue ();
			checkPoint.gameObject.SetActive (true);
	
			int randomDeg = Random.Range (0, 3);

			if (i == _count - 1) 
			{
				// Angle steps grow with i: with a start of 100, direction -1 and no random extra,
				// the angles are 100, 75 and 25. The last point gets the opposite direction and
				// the turn sprite.
				_deg += (i * (25 + randomDeg * 5) * _direction);
				checkPoint.Activate (_deg, _direction * -1, true);
			}
			else 
			{
				_deg += (i * (25 + randomDeg * 5) * _direction);
				checkPoint.Activate (_deg, _direction, false);
			}

			checkPointList.Add (checkPoint);

			count += 1;
		}
	}

	public void DeactivateAll()
	{
		// Deactivate removes entries only after a fade, so indexing stays valid during this loop.
		for(int i = 0; i < checkPointList.Count; i++)
		{
			checkPointList [i].Deactivate ();
		}
	}

	public void Deactivate(CheckPoint _checkPoint)
	{
		if (checkPointList.Contains (_checkPoint)) 
		{
			checkPointQueue.Enqueue (_checkPoint);
			checkPointList.Remove (_checkPoint);
			_checkPoint.gameObject.SetActive (false);
		}
	}
}
