/*
 * An empty record type, of which AppData keeps ten slots in examLog_.
 */
namespace main.data
{
	public class ExamLogRecord
	{
	}
}
