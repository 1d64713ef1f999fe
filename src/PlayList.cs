/// <summary>
/// One row of the PlayList table: an entry of the device's list at position Size.
/// </summary>
public class PlayList
{
    public string Id { get; set; }
    public string Name { get; set; }
    public int Size { get; set; }
    public string Type { get; set; }
    public string FilePath { get; set; }
    public string VideoUrl { get; set; }
    public int Time { get; set; }
    public string field { get; set; }
}
