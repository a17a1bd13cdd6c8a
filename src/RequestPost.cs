/// <summary>
/// Plain data holder for one post: url, id, text and type.
/// </summary>
public class RequestPost
{
	public string url { get; set; }

	public string id { get; set; }

	public string text { get; set; }

	public string type { get; set; }
}
