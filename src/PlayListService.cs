/// <summary>
/// Holds the MyDbContext passed to its constructor and defines no other members.
/// </summary>
public class PlayListService
{
    private MyDbContext _context;

    public PlayListService(MyDbContext context)
    {
        _context = context;
    }


}
