/// <summary>
/// One row of the NewsWeatherdb table: twelve hourly condition codes and temperatures of a city.
/// </summary>
public class NewsWeatherdb
{
    public string Id { get; set; }
    public string UpdateDate { get; set; }
    public string City { get; set; }
    public string tDurum1 { get; set; }
    public int sSckT1 { get; set; }
    public string tDurum2 { get; set; }
    public int sSckT2 { get; set; }
    public string tDurum3 { get; set; }
    public int sSckT3 { get; set; }
    public string tDurum4 { get; set; }
    public int sSckT4 { get; set; }
    public string tDurum5 { get; set; }
    public int sSckT5 { get; set; }
    public string tDurum6 { get; set; }
    public int sSckT6 { get; set; }
    public string tDurum7 { get; set; }
    public int sSckT7 { get; set; }
    public string tDurum8 { get; set; }
    public int sSckT8 { get; set; }
    public string tDurum9 { get; set; }
    public int sSckT9 { get; set; }
    public string tDurum10 { get; set; }
    public int sSckT10 { get; set; }
    public string tDurum11 { get; set; }
    public int sSckT11 { get; set; }
    public string tDurum12 { get; set; }
    public int sSckT12 { get; set; }
    public string CreatedDate { get; set; }
}
