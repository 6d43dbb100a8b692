public class LogItem
{
}
