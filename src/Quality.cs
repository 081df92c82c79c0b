/// <summary>
/// Chosen for a box when it is put together; the box keeps it and its save form copies it.
/// </summary>
public enum Quality
{
}
