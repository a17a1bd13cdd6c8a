/// <summary>
/// Plain data holder for one listing entry: name, url and location.
/// </summary>
public class DataList
{
	public string Name { get; set; }

	public string Url { get; set; }

	public string Location { get; set; }
}
