/// <summary>
/// One row of the Newsdb table: a news item at position Size.
/// </summary>
public class Newsdb
{
    public string Id { get; set; }
    public int Size { get; set; }
    public string Title { get; set; }
    public string Text { get; set; }
}
