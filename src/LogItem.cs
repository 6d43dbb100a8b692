/// <summary>
/// An empty class that carries no data or behaviour of its own.
/// </summary>
public class LogItem
{
}
