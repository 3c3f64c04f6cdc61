/*
 * Keeps a fixed pool of ten MoneyParticle copies, made from prMoneyParticle in Awake. Activate
 * takes the oldest idle copy, switches it on and starts it at a position and colour. Deactivate
 * switches a copy off and queues it again. prMoneyParticle and uiManager must be assigned before
 * Awake runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of 10 coin flights, handed out on each catch and returned when they land.
/// </summary>
public class MoneyParticleCreator : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public MoneyParticle prMoneyParticle;
	public UIManager uiManager;
	public Queue<MoneyParticle> moneyParticleQueue;

	void Awake()
	{
		moneyParticleQueue = new Queue<MoneyParticle> ();

		for (int i = 0; i < 10; i++) 
		{
			// Each copy is initialised with this creator and then switched off before it goes into
			// the queue.
			MoneyParticle moneyParticle = Instantiate (prMoneyParticle);
			moneyParticle.Init (this);
			moneyParticle.gameObject.SetActive (false);

			moneyParticleQueue.Enqueue (moneyParticle);
		}
	}

	public void Activate(Vector2 _pos, Color _color)
	{
		// When all ten copies are out, the request is dropped; the pool never grows.
		if (moneyParticleQueue.Count <= 0)
			return;

		MoneyParticle moneyParticle = moneyParticleQueue.Dequeue ();
		moneyParticle.gameObject.SetActive (true);
		moneyParticle.Activate (uiManager, _pos, _color);
	}

	public void Deactivate(MoneyParticle _moneyParticle)
	{
		_moneyParticle.gameObject.SetActive (false);
		moneyParticleQueue.Enqueue (_moneyParticle);
	}
}
