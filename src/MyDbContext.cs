/*
 * Entity Framework Core context over a SQLite file, exposing five of the tables that
 * Connection.InitializeDatabase creates. LastConnectInfo has no DbSet here.
 */
using Microsoft.EntityFrameworkCore;

public class MyDbContext : DbContext
{
    public DbSet<PlayList> PlayList { get; set;}
    public DbSet<Newsdb> Newsdb { get; set; }
    public DbSet<NewsImagedb> NewsImagedb { get; set; }

    public DbSet<NewsWeatherdb> NewsWeatherdb { get; set; } 

    public DbSet<NewsWeather3Daydb> NewsWeather3Daydb { get; set; } 


   


    protected override void OnConfiguring(DbContextOptionsBuilder options)
        => options.UseSqlite("Data Source=tormetec.db");

}
