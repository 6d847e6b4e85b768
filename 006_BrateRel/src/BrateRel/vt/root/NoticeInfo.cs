/*
 * One notice entry; its id, dates, url and server date are strings that start empty.
 */
namespace BrateRel.vt.root
{
	public class NoticeInfo
	{
		public int category;
		public string id = string.Empty;
		public string startDate = string.Empty;
		public string endDate = string.Empty;
		public string url = string.Empty;
		public string serverDate = string.Empty;
	}
}
