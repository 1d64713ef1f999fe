/// <summary>
/// One row of the NewsWeather3Daydb table: condition codes and maxima of a city for three days.
/// </summary>
public class NewsWeather3Daydb
{
    public string Id { get; set; }
    public string City { get; set; }
    public string UpdateDate { get; set; }
    public string d1 { get; set; }
    public string d2 { get; set; }
    public string d3 { get; set; }
    public int d1max { get; set; }
    public int d2max { get; set; }
    public int d3max { get; set; }
    public string d1Date { get; set; }
    public string d2Date { get; set; }
    public string d3Date { get; set; }
    public string CreatedDate { get; set; }
}
