/*
 * Adds and lists NewsImagedb rows through the injected MyDbContext. AddNewsImage gives each image
 * a fresh Guid Id before saving it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class NewsImageService
{
    private MyDbContext _context;

    public NewsImageService(MyDbContext context)
    {
        _context = context;
    }

    public void AddNewsImage(NewsImagedb image)
    {
        image.Id = Guid.NewGuid().ToString();
        _context.NewsImagedb.Add(image);
        _context.SaveChanges();
    }

    public List<NewsImagedb> GetAllNewsImage()
    {
        return _context.NewsImagedb.ToList();
    }


}
