/// <summary>
/// One row of the NewsImagedb table: a picture of the news item whose Id is NewId.
/// </summary>
public class NewsImagedb
{
    public string Id { get; set; }
    public string FilePath { get; set; }
    public string Url { get; set; }
    public string NewId { get; set; }
}
