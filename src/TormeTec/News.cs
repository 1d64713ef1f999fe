/*
 * Runs the full-screen news slot of a rotating playlist. OpenNews repaints the background and,
 * once per day, refreshes the weather. PlayNews then loads the current news item through the
 * Connector, fills the clock, date, weather and news labels and shows the item's first picture.
 * SliderImageTimer starts a 5-second System.Timers timer whose SliderImage handler steps through
 * the remaining pictures and, after the last one, advances the news and playlist counters held on
 * Program and hands off to the next entry. GetWeather and GetWeather3Day download MGM XML
 * forecasts, pick the ISTANBUL row and store it through the Connector, from which PlayNews later
 * reads it. All fields are static, so every News instance shares one slideshow position and one
 * database context.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using TormeTec.Properties;
using System.Timers;
using System.Xml.Linq;

namespace TormeTec
{
    public partial class News : Form
    {
        /// <summary>
        /// Index of the picture now shown from newsImageList. 0 is the item's first picture, and it
        /// is set back to 0 whenever an item ends or a new day's item is loaded.
        /// </summary>
        private static int newsImageCounter = 0;
        /// <summary>
        /// Set by the constructor to the most recently created form.
        /// </summary>
        public static News me;
        private static System.Timers.Timer sliderTimer;
        /// <summary>
        /// The news item now on screen, or null when Connector.GetNews returned none.
        /// </summary>
        private static Newsdb news = null;
        /// <summary>
        /// Picture paths of the current item, relative to the application folder. Lookups use
        /// newsImageCounter as the key, so the keys are read as positions 0 to Count−1.
        /// </summary>
        private static Dictionary<int, string> newsImageList = new Dictionary<int, string>();
        /// <summary>
        /// The one database context, shared by the Connector that every method here uses for news,
        /// playlist and weather data.
        /// </summary>
        private static MyDbContext myDbContext = new MyDbContext();
        private static Connector con = new Connector(myDbContext);
        private static Dictionary<string, string> dayOfWeekTranslate = new Dictionary<string, string>();
        private static string lastUpdateDateWeather = "";
        /// <summary>
        /// The first OpenNews call only clears this flag; later calls repaint the background.
        /// </summary>
        private static bool playShow = true;
        /// <summary>
        /// True until PlayNews has shown a news item once. That first pass only prepares the form
        /// behind other windows and moves on.
        /// </summary>
        private static bool playShow2 = true;
        /// <summary>
        /// The picture-slider timer. Each SliderImageTimer call creates a new one, and SliderImage
        /// stops and restarts it.
        /// </summary>
        private static System.Timers.Timer _timer2;
        /// <summary>
        /// Base address of the MGM forecast files; the environment variable MGM_BASE_URL replaces it.
        /// </summary>
        private static string WeatherBaseUrl => Environment.GetEnvironmentVariable("MGM_BASE_URL") ?? "https://www.mgm.gov.tr/FTPDATA/analiz/";

        /// <summary>
        /// Builds the controls, then records this form in the static me field.
        /// </summary>
        public News()
        {
            InitializeComponent();
            me = this;
        }

        /// <summary>
        /// Each call repaints the background (except on the very first call), checks whether
        /// today's weather is stored, and then plays the current news item.
        /// </summary>
        public void OpenNews()
        {
            // Today's date. It is formatted below as dd.MM.yyyy to compare with the stored weather
            // date.
            DateTime WeatherDate = DateTime.Now;

            if (playShow == true)
            {
                Console.WriteLine("news image aktif");
                // The first call leaves the designer's background in place.
                playShow = false;
             
            }
            else
            {
                Console.WriteLine("news image kaldırıldı.");
                // Loaded from image/backgroundtheme.jpg next to the executable; a missing file
                // throws here.
                Image image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"image/backgroundtheme.jpg");
                int targetWidth = Program.news.Width;
                int targetHeight = Program.news.Height;
                // Redrawn to the form's current size, so a 1280×720 theme on a 1920×1080 window
                // becomes exactly 1920×1080. The source is disposed afterwards, which releases the
                // file lock that Image.FromFile holds.
                Bitmap resizedImage = new Bitmap(targetWidth, targetHeight);
                using (Graphics g = Graphics.FromImage(resizedImage))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, targetWidth, targetHeight);
                }
                image.Dispose();
                Program.news.BackgroundImage = resizedImage;
            }

            // Date text of the last stored weather update. It is compared as text, so both sides
            // must use the same dd.MM.yyyy layout.
            string dbWeatherDate = con.GetWeatherUpdateDate();

            if (dbWeatherDate != WeatherDate.ToString("dd.MM.yyyy"))
            {
                // günlük tahmin getirir MGM den
                if (Program.getWeather == true) {
                    // The flag is cleared so a second OpenNews on the same day does not start
                    // another download. GetWeather and GetWeather3Day each set it back to true
                    // when they finish, whether they succeed or fail.
                    Program.getWeather = false;
                    // Neither call is awaited, so both downloads run on while PlayNews below reads
                    // whatever weather is stored now.
                    GetWeather();
                    GetWeather3Day();
                }

     
                // Starts the new item's slideshow from its first picture.
                newsImageCounter = 0;
                // haberi getirir
                PlayNews();
                // Increments Program.Counter, then resets Program.counter to 0 once it reaches
                // Program.playListSize, before ChangeForm moves on.
                Program.Counter++;
                if (Program.counter >= Program.playListSize)
                {
                    Program.counter = 0;
                }
                // formu değiştirir
                Program.ChangeForm("news");
            }
            else
            {
                // Weather is already current, so only the news item is played.
                PlayNews();
            }
        }

        /// <summary>
        /// Loads the news item at the current position and shows it. When the item cannot be shown,
        /// it advances the counters and passes control to the next playlist entry.
        /// </summary>
        public void PlayNews()
        {
            // Items are played only when no news pictures are waiting to download; otherwise the
            // else branch skips this slot.
            if (Program.downloadNewsImageList.Count == 0)
            {
                // Reads the item at the current news position from the database.
                news = con.GetNews();
                // With no news at this position, news stays null and the item is passed below.
                Program.activeNews = news?.Title ?? Program.activeNews;
                // bu haberin resimlerini getirir. o da aşağıda kayarak gösterilecek. An item without
                // pictures gets an empty list and shows its text alone.
                newsImageList = (news != null ? con.GetNewsImage(news) : null) ?? new Dictionary<int, string>();

                // Clock text gets leading zeros: at 9:05, sh is "09" and sm is "05", shown as
                // 09.05.
                DateTime date = DateTime.Now;
                int hour = date.Hour;
                string sh = date.Hour.ToString();
                if (hour < 10)
                {
                    sh = "0" + hour.ToString();
                }
                int minute = date.Minute;
                string sm = date.Minute.ToString();
                if (minute < 10)
                {
                    sm = "0" + minute.ToString();
                }

                int dayNumber = date.Day;
                string dayName = "";
                string dayName_1 = "";
                string dayName_2 = "";
                string dayName_3 = "";

                DayOfWeek dayOfWeek = date.DayOfWeek;
                int monthNumber = date.Month;
                string monthName = date.Month.ToString();

                // Maps the weekday to its full Turkish name and to the short names of the next
                // three days. For example, Saturday gives Cumartesi with Pzr, Pzt and Sal, which
                // label the three forecast columns.
                switch (dayOfWeek)
                {
                    case DayOfWeek.Monday:
                        dayName = "Pazartesi";
                        dayName_1 = "Sal";
                        dayName_2 = "Çar";
                        dayName_3 = "Per";
                        break;
                    case DayOfWeek.Tuesday:
                        dayName = "Salı";
                        dayName_1 = "Çar";
                        dayName_2 = "Per";
                        dayName_3 = "Cum";
                        break;
                    case DayOfWeek.Wednesday:
                        dayName = "Çarşamba";
                        dayName_1 = "Per";
                        dayName_2 = "Cum";
                        dayName_3 = "Cmt";
                        break;
                    case DayOfWeek.Thursday:
                        dayName = "Perşembe";
                        dayName_1 = "Cum";
                        dayName_2 = "Cmt";
                        dayName_3 = "Pzr";
                        break;
                    case DayOfWeek.Friday:
                        dayName = "Cuma";
                        dayName_1 = "Cmt";
                        dayName_2 = "Pzr";
                        dayName_3 = "Pzt";
                        break;
                    case DayOfWeek.Saturday:
                        dayName = "Cumartesi";
                        dayName_1 = "Pzr";
                        dayName_2 = "Pzt";
                        dayName_3 = "Sal";
                        break;
                    case DayOfWeek.Sunday:
                        dayName = "Pazar";
                        dayName_1 = "Pzt";
                        dayName_2 = "Sal";
                        dayName_3 = "Çar";
                        break;
                    default:
                        break;
                }

                // Turns the month number into an upper-case Turkish name for the Date label; for
                // example, 4 gives NİSAN.
                switch (monthNumber)
                {
                    case 1:
                        monthName = "OCAK";
                        break;
                    case 2:
                        monthName = "ŞUBAT";
                        break;
                    case 3:
                        monthName = "MART";
                        break;
                    case 4:
                        monthName = "NİSAN";
                        break;
                    case 5:
                        monthName = "MAYIS";
                        break;
                    case 6:
                        monthName = "HAZİRAN";
                        break;
                    case 7:
                        monthName = "TEMMUZ";
                        break;
                    case 8:
                        monthName = "AĞUSTOS";
                        break;
                    case 9:
                        monthName = "EYLÜL";
                        break;
                    case 10:
                        monthName = "EKİM";
                        break;
                    case 11:
                        monthName = "KASIM";
                        break;
                    case 12:
                        monthName = "ARALIK";
                        break;
                    default:
                        break;
                }


                // Today's stored reading as a comma-separated degree and icon name, or null when
                // none is stored.
                string wresult = con.GetWeather( date);
                Console.WriteLine(wresult + " news sonuc");
                // The stored three-day forecast for the date, or null.
                NewsWeather3Daydb weather3Day = con.GetWeather3Day(date);
                // hava durumu derece ve simge okuyor. info paneli

                if (wresult != null)
                {
                    // A value like "18,X" puts 18 in the Day label and loads weather/X.svg. Text
                    // without a comma makes the [1] index throw.
                    string[] wresultList = wresult.Split(',');
                    string wDegree = wresultList[0];
                    string wlogo = wresultList[1];
                    Program.news.Day.Text = wDegree;
                    string svgfileName = AppDomain.CurrentDomain.BaseDirectory + @"weather/" + wlogo + ".svg";
                    int targetWidth = pictureBox1.Width;
                    int targetHeight = pictureBox1.Height;
                    // The SVG icon is drawn straight at the picture box's pixel size (144×121 at
                    // design size), so it needs no further scaling.
                    SvgDocument svgDocument = SvgDocument.Open(svgfileName);
                    Bitmap bitmap = svgDocument.Draw(targetWidth, targetHeight);
                    Program.news.pictureBox1.Image = bitmap;
                }

                // 3. gün ve panel günü işleri yapıyor.
                if (weather3Day != null)
                {
                    // Maximum temperatures of the next three days fill Day_1 to Day_3, under the
                    // weekday short names worked out above.
                    Program.news.Day_1.Text = weather3Day.d1max.ToString();
                    Program.news.Day_2.Text = weather3Day.d2max.ToString();
                    Program.news.Day_3.Text = weather3Day.d3max.ToString();

                    Program.news.Day_1_Text.Text = dayName_1;
                    Program.news.Day_2_Text.Text = dayName_2;
                    Program.news.Day_3_Text.Text = dayName_3;

                    // svg hava tahmini 3 gün için resim getiriyor.
                    string day1 = weather3Day.d1;
                    string day2 = weather3Day.d2;
                    string day3 = weather3Day.d3;
                    // All three icons use pictureBox3's size; the three boxes share the same
                    // 100×76 design size.
                    int targetWidth = pictureBox3.Width;
                    int targetHeight = pictureBox3.Height;

                    string svgfileName = AppDomain.CurrentDomain.BaseDirectory + @"weather/" + day1 + ".svg";
                    SvgDocument svgDocument = SvgDocument.Open(svgfileName);
                    Bitmap bitmap = svgDocument.Draw(targetWidth, targetHeight);
                    Program.news.pictureBox3.Image = bitmap;

                    svgfileName = AppDomain.CurrentDomain.BaseDirectory + @"weather/" + day2 + ".svg";
                    svgDocument = SvgDocument.Open(svgfileName);
                    bitmap = svgDocument.Draw(targetWidth, targetHeight);
                    Program.news.pictureBox4.Image = bitmap;

                    svgfileName = AppDomain.CurrentDomain.BaseDirectory + @"weather/" + day3 + ".svg";
                    svgDocument = SvgDocument.Open(svgfileName);
                    bitmap = svgDocument.Draw(targetWidth, targetHeight);
                    Program.news.pictureBox5.Image = bitmap;
                }

                // Labels and pictures are filled only when an item was found, so the clock and
                // date change only as items play.
                if (news != null)
                {
                    // resimlere haberin içeriğini koyuyor.
                    Program.news.Time.Text = $"{sh}.{sm}";
                    Program.news.Date.Text = $"{dayNumber} {monthName}";
                    Program.news.Day_Name.Text = dayName;
                    Program.news.newsTitle.Text = news.Title;
                    Program.news.newsText.Text = news.Text;

                    // slider imageyi hmainden alıyor.
                    if (newsImageList.Count > 0)
                    {
                        // The picture at newsImageCounter is scaled to the slider box (1345×756 at
                        // design size), and its file is released after drawing.
                        Image sliderImage = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + newsImageList[newsImageCounter]);
                        int targetWidth = image.Width;
                        int targetHeight = image.Height;
                        Bitmap resizedImage = new Bitmap(targetWidth, targetHeight);
                        using (Graphics g = Graphics.FromImage(resizedImage))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(sliderImage, 0, 0, targetWidth, targetHeight);
                        }
                        sliderImage.Dispose();

                        image.Image = resizedImage;
                    }
                    else
                    {
                        // An item without pictures clears the slider box, so the previous item's
                        // picture is not left showing.
                        image.Image = null;
                    }
                    // The first item shown takes the preparation path: the form is shown behind
                    // other windows, the playlist advances and ChangeForm moves on. The slider
                    // therefore starts only on later visits.
                    if (playShow2 == true)
                    {
                        Program.news.Show();
                        Program.news.SendToBack();
                        Program.Counter++;
                        if (Program.counter >= Program.playListSize)
                        {
                            Program.counter = 0;
                        }

                        Program.ChangeForm("news");
                        Console.WriteLine("news hazırlama çalıştı.");
                        playShow2 = false;
                    }
                    else
                    {
                        Console.WriteLine("news çalıştı.");
                        // Later visits bring the form to the front and start the 5-second picture
                        // timer.
                        Program.news.Show();
                        Program.news.BringToFront();
                        // slider imagenin sonuna gelip gelmediğini kotrol ediyor. imagenin kaydırmasını sağlıyor
                        SliderImageTimer();
                    }

                }
                else
                {
                    // No item at this position. This resets the slideshow, advances the news
                    // position (wrapping at Program.newsSize after con.GetNewsSize is called) and
                    // the playlist position, then continues with the next entry.
                    newsImageCounter = 0;

                    Program.newsCounter++;
                    con.GetNewsSize();
                    if (Program.newsCounter >= Program.newsSize)
                    {
                        Program.newsCounter = 0;
                    }
                    Program.Counter++;
                    if (Program.counter >= Program.playListSize)
                    {
                        Program.counter = 0;
                    }

                    // A following news entry reopens this form directly through OpenNews; any
                    // other entry type goes through ChangeForm.
                    PlayList playList = con.GetListElement();

                    if (playList.Type == "news")
                    {
                        Console.WriteLine(" news bitti news başlatılıyor.");
                        Program.news.OpenNews();
                    }
                    else
                    {
                        Program.ChangeForm("news");
                    }
                }
            }
            else
            {
                // Same hand-off as for an empty item: the slot is skipped while pictures are still
                // downloading.
                newsImageCounter = 0;

                Program.newsCounter++;
                con.GetNewsSize();
                if (Program.newsCounter >= Program.newsSize)
                {
                    Program.newsCounter = 0;
                }
                Program.Counter++;
                if (Program.counter >= Program.playListSize)
                {
                    Program.counter = 0;
                }

                PlayList playList = con.GetListElement();

                // While pictures still download, a following news entry goes through ChangeForm,
                // which passes it on and stops after one lap of entries that cannot be shown.
                if (playList.Type == "news" && Program.downloadNewsImageList.Count == 0)
                {
                    Console.WriteLine(" news bitti news başlatılıyor.");
                    Program.news.OpenNews();
                }
                else
                {
                    Program.ChangeForm("news");
                }
            }
        }

        /// <summary>
        /// Creates a new 5000 ms timer whose ticks run SliderImage. The method is async but awaits
        /// nothing, so it returns at once.
        /// </summary>
        private static async Task SliderImageTimer()
        {
            Console.WriteLine("5snlik news image değiştirici çalıştı.");
            _timer2 = new System.Timers.Timer(5000);
            // Each tick runs on the news form's (window) thread.
            _timer2.SynchronizingObject = Program.news;
            _timer2.Elapsed += SliderImage;
            _timer2.Start();
        }

        /// <summary>
        /// Runs on each 5-second tick. The timer is stopped first so no tick fires while a picture
        /// loads. After a picture is shown it waits 5 s and then restarts the 5 s timer,
        /// so each picture after the first stays about 10 s. With 3 pictures the counter goes 1, 2,
        /// then 3 reaches Count and the item ends.
        /// </summary>
        private static async void SliderImage(object sender, ElapsedEventArgs e)
        {
            _timer2.Stop();
            newsImageCounter++;
            if (newsImageCounter >= newsImageList.Count)
            {
                newsImageCounter = 0;

                // Same hand-off as in PlayNews: the news position wraps at Program.newsSize and
                // the playlist position at playListSize. The timer stays stopped, so no further
                // ticks reach this item.
                Program.newsCounter++;
                con.GetNewsSize();
                if (Program.newsCounter >= Program.newsSize)
                {
                    Program.newsCounter = 0;
                }
                Program.Counter++;
                if (Program.counter >= Program.playListSize)
                {
                    Program.counter = 0;
                }


                PlayList playList = con.GetListElement();

                // A following news entry restarts through OpenNews, which loads the next item;
                // other types go through ChangeForm.
                if (playList.Type == "news")
                {
                    Console.WriteLine(" news bitti news başlatılıyor.");
                    Program.news.OpenNews();
                }
                else
                {
                    Program.ChangeForm("news");
                }
            }
            else
            {
                // Loads the next picture and draws it at the slider box's size; the source is then
                // disposed to release the file.
                Image image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + newsImageList[newsImageCounter]);
                int targetWidth = Program.news.image.Width;
                int targetHeight = Program.news.image.Height;
                Bitmap resizedImage = new Bitmap(targetWidth, targetHeight);
                using (Graphics g = Graphics.FromImage(resizedImage))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, targetWidth, targetHeight);
                }
                image.Dispose();

                Program.news.image.Image = resizedImage;
                // Waits without holding the window thread, which shows the picture meanwhile.
                await Task.Delay(5000);
                _timer2.Start();
            }
            
        }

        /// <summary>
        /// Downloads the hourly forecast file and converts its XML to JSON with Json.NET. It stores
        /// the ISTANBUL row's twelve icon and temperature pairs, then fetches the daily forecast.
        /// </summary>
        private static async Task GetWeather()
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    // The file name is appended to WeatherBaseUrl, so the base address must end
                    // with a slash.
                    string apiUrl = WeatherBaseUrl + "SaatlikTahmin.xml";
                    HttpResponseMessage response = await client.GetAsync(apiUrl);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseData = await response.Content.ReadAsStringAsync();
                        Console.WriteLine("Hava Durumu Verileri Alınıyor.");

                        // XML verisini JSON nesnesine dönüştür
                        XDocument xmlDoc = XDocument.Parse(responseData);
                        // SerializeXNode turns repeated Table elements into a JSON array, which
                        // the loop below indexes by count.
                        string jsonData = JsonConvert.SerializeXNode(xmlDoc, Formatting.Indented);
                        // JSON verisini işleme
                        JObject json = JObject.Parse(jsonData);
                        // Json verisini filtreleme


                        int count = 0;
                        while (true)
                        {
                            // Rows are scanned in order until merkezAd equals ISTANBUL exactly. If
                            // none matches, indexing past the end of the array throws and the
                            // catch below logs the message.
                            if ((string)json["Tahmin"]["Table"][count]["merkezAd"] == "ISTANBUL")
                            {
                                Console.WriteLine("Hava Durumu Simge Adı " + json["Tahmin"]["Table"][count]["tDurumT1"]);
                                Console.WriteLine("Hava Durumu Derece " + json["Tahmin"]["Table"][count]["tSckT1"]);

                                // Each (int) cast reads one of the temperatures tSckT1 to tSckT12.
                                // A missing or non-numeric value throws before AddWeather runs, so
                                // nothing is stored.
                                con.AddWeather((string)json["Tahmin"]["Table"][count]["merkezAd"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT1"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT1"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT2"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT2"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT3"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT3"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT4"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT4"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT5"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT5"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT6"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT6"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT7"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT7"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT8"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT8"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT9"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT9"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT10"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT10"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT11"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT11"],
                                    (string)json["Tahmin"]["Table"][count]["tDurumT12"],
                                    (int)json["Tahmin"]["Table"][count]["tSckT12"]
                                    );

                                break;
                            }

                            count++;

                        }




                        // Not awaited, so it runs alongside this method; OpenNews starts
                        // GetWeather3Day as well.
                        GetWeather3Day();


                    }
                    else
                    {
                        Console.WriteLine("İstek başarısız: " + response.StatusCode);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Hata: " + ex.Message);
                }
                // Reached after success, failure or an exception, so OpenNews can request weather
                // again on its next check.
                Program.getWeather = true;
            }
        }


        /// <summary>
        /// Same flow for the daily forecast file. It finds the ISTANBUL entry under Tahmin.Merkez
        /// by ilEn and stores its three days of icon, day value and maximum temperature.
        /// </summary>
        private static async Task GetWeather3Day()
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    string apiUrl = WeatherBaseUrl + "GunlukTahmin.xml";
                    HttpResponseMessage response = await client.GetAsync(apiUrl);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseData = await response.Content.ReadAsStringAsync();
                        Console.WriteLine("Hava Durumu Verileri Alınıyor.");

                        // XML verisini JSON nesnesine dönüştür
                        XDocument xmlDoc = XDocument.Parse(responseData);
                        string jsonData = JsonConvert.SerializeXNode(xmlDoc, Formatting.Indented);
                        // JSON verisini işleme
                        JObject json = JObject.Parse(jsonData);
                        // Json verisini filtreleme


                        int count = 0;
                        while (true)
                        {
                            if ((string)json["Tahmin"]["Merkez"][count]["ilEn"] == "ISTANBUL")
                            {

                                // The d, Gun and makk fields of days 1 to 3 are passed in that
                                // order. A non-numeric makk value throws before anything is
                                // stored.
                                con.AddWeather3Day((string)json["Tahmin"]["Merkez"][count]["ilEn"],
                                    (string)json["Tahmin"]["Merkez"][count]["d1"],
                                    (string)json["Tahmin"]["Merkez"][count]["Gun1"],
                                    (int)json["Tahmin"]["Merkez"][count]["makk1"],

                                    (string)json["Tahmin"]["Merkez"][count]["d2"],
                                    (string)json["Tahmin"]["Merkez"][count]["Gun2"],
                                    (int)json["Tahmin"]["Merkez"][count]["makk2"],

                                    (string)json["Tahmin"]["Merkez"][count]["d3"],
                                    (string)json["Tahmin"]["Merkez"][count]["Gun3"],
                                    (int)json["Tahmin"]["Merkez"][count]["makk3"]

                                    );


                                DateTime date = DateTime.Now;

                                // Kept in yyyy-MM-dd form in this static field; OpenNews reads its
                                // comparison date from the database instead.
                                lastUpdateDateWeather = date.ToString("yyyy-MM-dd");


                                break;
                            }

                            count++;

                        }

                    }
                    else
                    {
                        Console.WriteLine("İstek başarısız: " + response.StatusCode);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Hata: " + ex.Message);
                }
                // Set back to true whatever the outcome, restoring the flag that OpenNews cleared.
                Program.getWeather = true;
            }
        }
    }
}
