/*
 * Gift definitions: a list of open-graph gifts, each with object id, title, message and data.
 */
using System.Collections.Generic;

public class FacebookGiftConfig {
	public List<OpenGraphGift> Gifts { get; set; }
}

public class OpenGraphGift {
	public string ObjectId { get; set; }
	public string Title { get; set; }
	public string Message { get; set; }
	public string Data { get; set; }
}
