/// <summary>
/// CheckBar holds a field of this type and nothing reads a value from it.
/// </summary>
public enum CheckState
{
}
