/*
 * Runs a signage player that polls a server every three minutes for a playlist, keeps the listed
 * images and videos on disk and in a local database, and cycles forms through the entries.
 * RequestList fills checkList from the response; Check turns each entry into a database row or a
 * queued download; DownloadAsync fetches queued files and adds their rows; DeleteCheck removes
 * local files no longer listed. When the playlist holds a news entry, NewsRequest, CheckNews,
 * DownloadNewsAsync and DeleteNewsCheck do the same for news items and their pictures. ChangeForm
 * shows the entry con.GetListElement returns and moves the shared counter past entries it can't
 * show. firstOpen records that ChangeForm found nothing to show, so the next finished poll or
 * download starts it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

using System.IO.Ports;
using System.Xml.XPath;
using Microsoft.EntityFrameworkCore;

using System.Media;

using System.Timers;
using Timer = System.Timers.Timer;
using System.Data.SqlClient;
using System.Data.SQLite;



namespace TormeTec
{
    internal class Program
    {
        /// <summary>
        /// Shared database access that every method here uses for playlist, news and source rows.
        /// </summary>
        public static Connector con = new Connector(new MyDbContext());
        /// <summary>
        /// Current playlist: position in the response mapped to its signageSourceFK string. That
        /// string is "news", an "image - &lt;time&gt; - &lt;path&gt;" string, or anything else,
        /// which is taken as a video path.
        /// </summary>
        public static Dictionary<int, string> checkList = new Dictionary<int, string>();
        /// <summary>
        /// Position mapped to a path for each listed file that Check found on disk or DownloadAsync
        /// fetched.
        /// </summary>
        public static Dictionary<int, string> playList = new Dictionary<int, string>();
        /// <summary>
        /// Position in the news response mapped to the item's title; CheckNews reads keys
        /// 0..Count-1 in order.
        /// </summary>
        public static Dictionary<int, string> checkNewsList = new Dictionary<int, string>();
        /// <summary>
        /// News title mapped to up to four picture links joined with " - ". It is not cleared
        /// between requests.
        /// </summary>
        public static Dictionary<string, string> checkNewsImageList = new Dictionary<string, string>();
        /// <summary>
        /// Picture links still to fetch, keyed 0..Count-1. DownloadNewsAsync empties it only after
        /// its whole loop, and ChangeForm holds news back while it has entries.
        /// </summary>
        public static Dictionary<int, string> downloadNewsImageList = new Dictionary<int, string>();
        /// <summary>
        /// Playlist entries whose files are missing, keyed by playlist position; Check fills it
        /// only when online and DownloadAsync clears it at its end.
        /// </summary>
        private static Dictionary<int, string> downloadList = new Dictionary<int, string>();
        /// <summary>
        /// Three-minute poll timer; DownloadAsync stops it for the length of its loop so no tick
        /// fires during the downloads.
        /// </summary>
        private static Timer _timer;
        private static Timer _timer2;

        public static string serverUrl = "http://localhost:505";
        /// <summary>
        /// Set when ChangeForm found nothing to show; Check and DownloadAsync call
        /// ChangeForm("load") only while it is true.
        /// </summary>
        private static bool firstOpen = true;
        /// <summary>
        /// Playlist position; ChangeForm advances it and wraps it to 0 at playListSize.
        /// </summary>
        public static int counter = 0;
        /// <summary>
        /// Property over counter; ChangeForm's skip step increments through it.
        /// </summary>
        public static int Counter { get => counter; set => counter = value; }

        /// <summary>
        /// Read right after con.GetPlayListSize() is called and used as the wrap point for counter.
        /// </summary>
        public static int playListSize = 0;
        public static int newsCounter = 0;
        /// <summary>
        /// Checked in ChangeForm after con.GetNewsSize(); zero means a news entry has nothing to
        /// show.
        /// </summary>
        public static int newsSize = 0;
        /// <summary>
        /// News feed URL taken from customData2 of the last successful playlist response;
        /// NewsRequest requests it as it stands.
        /// </summary>
        public static string newsRequest = "";

        /// <summary>
        /// Set by RequestList: true after a request throws, false after a success status. While
        /// true, Check keeps the stored playlist rows and queues no downloads.
        /// </summary>
        public static bool offline = false;

        /// <summary>
        /// One shared instance of each form, which ChangeForm shows for each entry.
        /// </summary>
        public static News news = null;
        public static VideoPlayer videoPlayer = null;
        public static ImagePlayer imagePlayer = null;
        public static LoadPage loadPage = null;
        public static LoginScreen loginscreen = null;
        public static bool firstO = true;
        /// <summary>
        /// When false, news entries are skipped like entries that can't be shown.
        /// </summary>
        public static bool getWeather = true;
        /// <summary>
        /// Set by a ChangeForm branch that couldn't show its entry; the end of ChangeForm clears it
        /// and moves on to the next entry.
        /// </summary>
        public static bool restartplay = false;
        /// <summary>
        /// Main reads it after getLastConnection to choose between opening the project directly and
        /// showing the login screen.
        /// </summary>
        public static bool loginProject = false;
        /// <summary>
        /// Set by DownloadAsync when it starts playback itself. ChangeForm consumes it when a news
        /// entry finds no news, then scans forward to the next non-news entry.
        /// </summary>
        public static bool continueNews = false;
        /// <summary>
        /// How many skipped entries ChangeForm is nested in, so it stops after one lap of them.
        /// </summary>
        private static int restarts = 0;

        /// <summary>
        /// Names of the video, news and image on screen; the delete passes keep files that match
        /// them.
        /// </summary>
        public static string activeVideo = "";
        public static string activeNews = "";
        public static string activeImage = "";
        /// <summary>
        /// Sent as the sign parameter of the playlist request.
        /// </summary>
        public static string code = "";

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The timers hand their ticks to the window thread, which alone reaches the forms. This
            // switch only keeps WinForms from throwing on a cross-thread call.
            Control.CheckForIllegalCrossThreadCalls = false;

            string dbPath = "tormetec.db";
            
            // The database is initialized before any form or request touches it.
            Connection connection = new Connection(dbPath);
            connection.InitializeDatabase();
            // Runs before the forms are built; Main reads loginProject right after it.
            getLastConnection();

            news = new News();
            videoPlayer = new VideoPlayer();
            imagePlayer = new ImagePlayer();
            loadPage = new LoadPage();
            loginscreen = new LoginScreen();
            // OpenProject, AppVideo, AppNews and AppImagePlayer contain no await, so each runs
            // synchronously. Each Application.Run blocks until its form closes, so the load page
            // runs first, then the video, news and image forms in turn.
            if (loginProject)
            {
                Console.WriteLine("Proje Açıldı");
                OpenProject();
                AppVideo();
                AppNews();
                AppImagePlayer();
            }
            else
            {
                Application.Run(loginscreen);
            }
            
            
            
        }

        /// <summary>
        /// Public entry that runs LoadProject.
        /// </summary>
        public static void LoadProjectStart()
        {
            LoadProject();
        }

        /// <summary>
        /// Has no await, so it runs to the end on the calling thread. The forms built here replace
        /// those from Main before polling starts.
        /// </summary>
        private static async void LoadProject()
        {

            Console.WriteLine("LoadProje Açıldı");
            news = new News();
            videoPlayer = new VideoPlayer();
            imagePlayer = new ImagePlayer();
            loadPage = new LoadPage();
            loginscreen.Hide();
            // RequestListThread sleeps without awaiting, so this call blocks the caller for two
            // seconds before the timer exists.
            RequestListThread();
            // Runs the first poll at once instead of waiting three minutes for the timer.
            RequestList(null, null);
            AppVideo();
            AppNews();
            AppImagePlayer();
        }

        public static void getLastConnection()
        {
            Program.con.getLastConnect();
        }

        /// <summary>
        /// Shows the entry con.GetListElement returns in the form for its type. A branch that can't
        /// show its entry sets restartplay, and the end of the method then advances counter and
        /// calls itself again. A missing entry or an unknown type sets firstOpen, so the next poll
        /// restarts playback.
        /// </summary>
        public static void ChangeForm(string activeForm)
        {
            PlayList entry = Program.con.GetListElement();
            if (entry != null)
            {
                if (entry.Type == "image")
                {
                    Console.WriteLine(activeForm + " bitti image başlatılıyor.");
                    activeImage = entry.Name;
                    // Entry.Time is the middle segment of the image entry, parsed in Check or
                    // DownloadAsync.
                    imagePlayer.OpenImage(entry.FilePath, entry.Time);
                    try
                    {
                        imagePlayer.Show();
                        imagePlayer.BringToFront();
                    }
                    catch (Exception)
                    {
                        // If showing the existing form throws, a new form runs in its own message
                        // loop, which blocks here until it closes.
                        Application.Run(new ImagePlayer());
                    }
                }
                else if (entry.Type == "video")
                {

                    Console.WriteLine(activeForm + " bitti video başlatılıyor.");
                    activeVideo = entry.Name;
                    videoPlayer.OpenVideos(entry.FilePath);
                    try
                    {
                        videoPlayer.Show();
                        videoPlayer.BringToFront();
                    }
                    catch (Exception)
                    {
                        Application.Run(new VideoPlayer());
                    }

                }
                else if (entry.Type == "news")
                {
                    // Called before newsSize is read on the next line.
                    Program.con.GetNewsSize();
                    if (newsSize != 0)
                    {
                        Newsdb newsdb = Program.con.GetNews();
                        // News waits until every queued picture is in. DownloadNewsAsync clears
                        // downloadNewsImageList only after its whole loop, so a partly fetched set
                        // skips this entry.
                        if (Program.downloadNewsImageList.Count == 0 && newsdb != null)
                        {
                            if (Program.getWeather)
                            {
                                Console.WriteLine(activeForm + " bitti news başlatılıyor.");
                                news.OpenNews();
                                // Blocks the calling thread for one second after the news form
                                // opens.
                                Thread.Sleep(1000);
                            }
                            else
                            {
                                Program.restartplay = true;
                            }
                        }
                        else
                        {
                            Program.restartplay = true;
                        }

                    }
                    else
                    {


                        // continueNews comes from DownloadAsync starting playback. With no news
                        // stored, counter is advanced with wrap-around until a non-news entry
                        // turns up, and that entry is shown. For example, with entries news,
                        // video, news and counter 0, counter 1 gives the video.
                        if (continueNews)
                        {
                            continueNews = false;
                            while (true)
                            {

                                Program.counter++;
                                if (Program.counter >= Program.playListSize)
                                {
                                    Program.counter = 0;
                                }
                                PlayList playList = Program.con.GetListElement();
                                if (playList.Type != "news")
                                {
                                    Program.ChangeForm("restart");
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Without continueNews the news entry is dropped, and playback waits
                            // for the next poll.
                            firstOpen = true;
                        }


                    }
                }
                else
                {
                    // An entry of unknown type shows the load page, and the next poll restarts
                    // playback.
                    firstOpen = true;
                    loadPage.Show();
                    loadPage.BringToFront();
                }
            }
            else
            {
                // With no entry at counter, the next Check calls ChangeForm("load") again.
                firstOpen = true;
            }

            // The current entry could not be shown, so the counter moves to the next one, wrapping
            // to 0 at playListSize, and ChangeForm runs again. After a whole lap of entries that
            // could not be shown, the counter is back at the first and the next poll starts again.
            if (restartplay)
            {
                restartplay = false;
                Counter += 1;
                if (Program.counter >= Program.playListSize)
                {
                    Program.counter = 0;
                }
                // With playListSize 3, the first skip recurses with restarts 1 and then 2. At the
                // third skip, 3 < 3 fails, so counter has moved three times in all.
                if (restarts + 1 < Program.playListSize)
                {
                    restarts++;
                    Program.ChangeForm("restart");
                    // Restored after the nested call, so a later ChangeForm starts counting from
                    // zero again.
                    restarts--;
                }
                else
                {
                    firstOpen = true;
                }
            }
        }

        /// <summary>
        /// Starts the timer and the first poll, then runs the load page's message loop, which
        /// blocks until that form closes.
        /// </summary>
        public static void OpenProject()
        {
            RequestListThread();
            RequestList(null, null);

            Application.Run(loadPage);
        }

        /// <summary>
        /// Application.Run blocks until the video form closes; only then is the load page shown and
        /// the player sent back.
        /// </summary>
        private static async Task AppVideo()
        {
            Application.Run(videoPlayer);
            loadPage.Show();
            videoPlayer.SendToBack();
        }
        /// <summary>
        /// Same as AppVideo, for the news form.
        /// </summary>
        private static async Task AppNews()
        {
            Application.Run(news);
            loadPage.Show();
            news.SendToBack();
        }
        /// <summary>
        /// Same as AppVideo, for the image form.
        /// </summary>
        private static async Task AppImagePlayer()
        {
            Application.Run(imagePlayer);
            loadPage.Show();
            imagePlayer.SendToBack();
        }

        /// <summary>
        /// Has no await, so its two-second Thread.Sleep blocks the caller before the timer is
        /// created.
        /// </summary>
        private static async Task RequestListThread()
        {
            Thread.Sleep(2000);
            Console.WriteLine("3dk'lık çalıştı.");

            // 180000 ms is 3 minutes between playlist requests. Each tick is handed to this (the
            // window's) thread, where the poll shows the forms.
            _timer = new Timer(180000);
            // Captured once here, so every later tick is posted to the thread that called
            // RequestListThread.
            SynchronizationContext window = SynchronizationContext.Current;
            _timer.Elapsed += (sender, args) => window.Post(state => RequestList(sender, args), null);
            _timer.Start();
        }
        /// <summary>
        /// Fetches the playlist, rebuilds checkList from customData, stores the news URL from
        /// customData2, then runs Check. If the request or parsing throws, it marks offline, calls
        /// con.EditAllList and runs Check on whatever checkList holds. A non-success status is only
        /// logged.
        /// </summary>
        private static async void RequestList(Object sender, ElapsedEventArgs e)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    Console.WriteLine("Request Atıldı.");

                    string url = $"http://"+serverUrl+"/restapi?key=YOUR_API_KEY&method=videoList&sign=" + code + "&deviceappversion=102";

                    HttpResponseMessage response = await client.GetAsync(url);

                    // Cleared as soon as any response arrives, so a non-success status leaves
                    // checkList empty, while a request that throws keeps the previous list.
                    checkList.Clear();

                    if (response.IsSuccessStatusCode)
                    {
                        offline = false;
                        string responseData = await response.Content.ReadAsStringAsync();

                        Console.WriteLine("Alınan Veri:");
                        Console.WriteLine(responseData);

                        JObject jsonObject = JsonConvert.DeserializeObject<JObject>(responseData);
                        // customData must be a JSON array. A missing customData2 gives a null from
                        // the indexer, so ToString throws and the poll takes the offline path.
                        JArray customData = JArray.Parse(jsonObject["customData"].ToString());

                        newsRequest = jsonObject["customData2"].ToString();


                        for (int i = 0; i < customData.Count; i++)
                        {
                            JObject data = JsonConvert.DeserializeObject<JObject>(customData[i].ToString());
                            // Keys are response positions 0..n-1; an item without signageSourceFK
                            // throws and sends the poll to the offline path.
                            checkList.Add(i, data["signageSourceFK"].ToString());
                        }
                        // Check has no await, so it runs to the end here; any exception it throws
                        // is stored in the returned task rather than reaching the catch below.
                        Check();
                    }
                    else
                    {
                        Console.WriteLine("İstek başarısız: " + response.StatusCode);
                    }
                }
                catch (Exception ex)
                {
                    offline = true;
                    Console.WriteLine("Hata: " + ex.Message);
                    con.EditAllList();
                    Check();
                }
            }
        }
        /// <summary>
        /// When online, replaces the stored playlist: rows are deleted, then each checkList entry
        /// found on disk is added back and each missing one is queued in downloadList. Offline, it
        /// only fills playList and leaves the stored rows. Afterwards it starts downloads or the
        /// news fetch, deletes unlisted files, and starts playback if firstOpen is set.
        /// </summary>
        private static async Task Check()
        {
            if (!offline)
            {
                Program.con.DeletePlayList();
            }

            for (int i = 0; i < checkList.Count; i++)
            {
                // checkList is not changed in this loop, so keys[i] is the i-th key in insertion
                // order, 0..n-1 from RequestList.
                List<int> keys = new List<int>(checkList.Keys);
                if (checkList[keys[i]].StartsWith("image"))
                {
                    // For example, "image - 10 - /uploads/a.jpg" gives time "10" and imagePath
                    // "/uploads/a.jpg"; fewer than three parts throws IndexOutOfRangeException.
                    string[] imageSplit = checkList[keys[i]].Split(new string[] { " - " }, StringSplitOptions.None);
                    string time = imageSplit[1];
                    string imagePath = imageSplit[2];

                    // "/uploads/a.jpg" becomes "images\a.jpg", which is looked up under the
                    // application base directory, with Name "a.jpg".
                    string filePath = imagePath.Replace("/uploads/", "images\\");

                    if (!Directory.Exists("images"))
                    {
                        Directory.CreateDirectory("images");
                        System.Console.WriteLine("images adında klasör oluşturuldu.");
                    }

                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + filePath))
                    {


                        playList[i] = filePath;
                        if (!offline)
                        {
                            PlayList pList = new PlayList();
                            pList.Type = "image";
                            pList.Size = keys[i];
                            pList.FilePath = AppDomain.CurrentDomain.BaseDirectory + filePath;
                            string fileName = filePath.Replace("images\\", "");
                            pList.Name = fileName;
                            pList.VideoUrl = imagePath;
                            // Int32.Parse throws FormatException on a non-numeric time, which ends
                            // this pass of Check.
                            pList.Time = Int32.Parse(time);
                            Program.con.AddList(pList);
                        }

                    }
                    else
                    {
                        if (!offline)
                        {
                            // Dictionary.Add throws on a key already queued; downloadList is
                            // emptied only at the end of DownloadAsync.
                            downloadList.Add(keys[i], checkList[keys[i]]);
                        }

                    }
                }
                else if (checkList[keys[i]] != "news")
                {

                    // Any other non-news string is taken as a video path: "/uploads/clip.mp4"
                    // becomes "videos\clip.mp4" with Name "clip.mp4".
                    string filePath = checkList[keys[i]].Replace("/uploads/", "videos\\");

                    if (!Directory.Exists("videos"))
                    {
                        Directory.CreateDirectory("videos");
                        System.Console.WriteLine("videos adında klasör oluşturuldu.");
                    }

                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + filePath))
                    {


                        playList[i] = filePath;
                        if (!offline)
                        {
                            PlayList pList = new PlayList();
                            pList.Type = "video";
                            pList.FilePath = AppDomain.CurrentDomain.BaseDirectory + filePath;
                            string fileName = filePath.Replace("videos\\", "");
                            pList.Name = fileName;
                            pList.Size = keys[i];
                            pList.VideoUrl = checkList[keys[i]];
                            con.AddList(pList);
                        }

                    }
                    else
                    {
                        if (!offline)
                        {
                            downloadList.Add(keys[i], checkList[keys[i]]);
                        }
                    }
                }
                else if (!offline)
                {
                    // A news entry becomes a row with only its type and position; its content
                    // comes from NewsRequest.
                    PlayList pList = new PlayList();
                    pList.Type = "news";
                    pList.Size = keys[i];
                    Program.con.AddList(pList);
                }
            }


            // When files are queued, DownloadAsync fetches the news itself after its loop, so
            // NewsRequest runs here only when nothing is queued.
            if (downloadList.Count > 0)
            {
                if (!offline)
                {
                    // DownloadAsync isn't awaited: it returns at its first await, so the rest of
                    // Check runs while files are still downloading.
                    _timer.Stop();
                    DownloadAsync();
                }

            }
            else
            {
                bool hasNews = Program.con.PlayListNews();
                if (hasNews)
                {
                    NewsRequest();
                }
            }

            // DeleteCheck has no await, so it finishes before the playlist size is read.
            DeleteCheck();

            Program.con.GetPlayListSize();
            if (playListSize > 0)
            {
                if (firstOpen)
                {
                    // Cleared before the call so that ChangeForm can set it back to true when it
                    // finds nothing to show.
                    firstOpen = false;
                    ChangeForm("load");
                }
            }
        }
        /// <summary>
        /// Deletes files in the base videos and images folders whose names match no checkList entry
        /// with "/uploads/" removed. A file is deleted only if con.GetSource returns true for its
        /// name and it isn't the one on screen. With an empty checkList, every file counts as
        /// unlisted.
        /// </summary>
        private static async Task DeleteCheck()
        {
            Console.WriteLine("Video Deleter Start");
            string klasorYolu = AppDomain.CurrentDomain.BaseDirectory + "videos";
            // A missing folder gives an empty list instead of throwing.
            string[] dosyaListesi = Directory.Exists(klasorYolu) ? Directory.GetFiles(klasorYolu) : new string[0];

            List<int> keys = new List<int>(checkList.Keys);

            foreach (string dosya in dosyaListesi)
            {
                Console.WriteLine("Video File Name: " + Path.GetFileName(dosya));
                // Any matching entry keeps the file; the inner loop doesn't stop early.
                bool unlisted = true;
                for (int i = 0; i < checkList.Count; i++)
                {
                    string name = checkList[keys[i]];
                    name = name.Replace("/uploads/", "");
                    if (Path.GetFileName(dosya) == name)
                    {
                        unlisted = false;
                    }
                }
                if (unlisted)
                {
                    if (Program.con.GetSource(Path.GetFileName(dosya)))
                    {
                        // The file on screen is kept even when unlisted; the next poll checks it
                        // again.
                        if (activeVideo != Path.GetFileName(dosya))
                        {
                            File.Delete(dosya);
                            Console.WriteLine("Video deleted: " + Path.GetFileName(dosya));
                        }
                    }

                }
            }


            Console.WriteLine("Image Deleter Start");
            string klasorYolu2 = AppDomain.CurrentDomain.BaseDirectory + "images";
            string[] dosyaListesi2 = Directory.Exists(klasorYolu2) ? Directory.GetFiles(klasorYolu2) : new string[0];

            foreach (string dosya in dosyaListesi2)
            {
                Console.WriteLine("Image File Name: " + Path.GetFileName(dosya));
                bool unlisted = true;
                for (int i = 0; i < checkList.Count; i++)
                {
                    // Reuses the keys taken before the video loop; checkList isn't changed in
                    // between.
                    string name = checkList[keys[i]];
                    name = name.Replace("/uploads/", "");
                    if (Path.GetFileName(dosya) == name)
                    {
                        unlisted = false;
                    }
                }
                if (unlisted)
                {
                    if (Program.con.GetSource(Path.GetFileName(dosya)))
                    {
                        if (activeImage != Path.GetFileName(dosya))
                        {
                            File.Delete(dosya);
                            Console.WriteLine("Image deleted: " + Path.GetFileName(dosya));
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Fetches each queued file from serverUrl one at a time, writes it under the base images
        /// or videos folder, adds its playlist row, and may start playback. A failure for one file
        /// is logged and the loop goes on. Afterwards it restarts the timer, empties downloadList
        /// and fetches news if the playlist has a news entry.
        /// </summary>
        private static async Task DownloadAsync()
        {
            string sourcePath = "";

            for (int i = 0; i < downloadList.Count; i++)
            {
                List<int> keys = new List<int>(downloadList.Keys);

                // segments[2] is the file name in both forms: "/uploads/clip.mp4" splits into "",
                // "uploads", "clip.mp4", and "image - 10 - /uploads/a.jpg" into "image - 10 - ",
                // "uploads", "a.jpg".
                string[] segments = downloadList[keys[i]].Split('/');

                using (HttpClient client = new HttpClient())
                {
                    try
                    {

                        string downloadpath = "";
                        if (downloadList[keys[i]].StartsWith("image"))
                        {
                            string[] imageSplit = downloadList[keys[i]].Split(new string[] { " - " }, StringSplitOptions.None);
                            downloadpath = imageSplit[2];
                        }
                        else
                        {
                            downloadpath =  downloadList[keys[i]];
                            downloadpath = downloadpath.Replace("videos", "uploads");
                        }

                        // Awaited, so later entries wait for this one; an exception from the
                        // request lands in the catch, and the loop continues.
                        HttpResponseMessage response = await client.GetAsync("http://"+serverUrl + downloadpath);



                        if (downloadList[keys[i]].StartsWith("image"))
                        {
                            if (!Directory.Exists("images"))
                            {
                                Directory.CreateDirectory("images");
                                System.Console.WriteLine("images adında klasör oluşturuldu.");
                            }
                            sourcePath = "images\\" + segments[2];
                        }
                        else
                        {
                            if (!Directory.Exists("videos"))
                            {
                                Directory.CreateDirectory("videos");
                                System.Console.WriteLine("videos adında klasör oluşturuldu.");
                            }
                            sourcePath = "videos\\" + segments[2];
                        }

                        string targetFolder = AppDomain.CurrentDomain.BaseDirectory + (downloadList[keys[i]].StartsWith("image") ? "images" : "videos");
                        // Skips a name that resolves outside the target folder, such as "..",
                        // which makes "videos\.." resolve to the base directory; nothing is
                        // written and no row is added.
                        if (!IsInsideFolder(AppDomain.CurrentDomain.BaseDirectory + sourcePath, targetFolder))
                        {
                            Console.WriteLine("Geçersiz dosya yolu: " + sourcePath);
                            continue;
                        }

                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream contentStream = await response.Content.ReadAsStreamAsync())
                            {
                                // File.Create overwrites an existing file of the same name.
                                using (FileStream fileStream = File.Create(AppDomain.CurrentDomain.BaseDirectory + sourcePath))
                                {
                                    await contentStream.CopyToAsync(fileStream);
                                }
                            }

                            Console.WriteLine(segments[2] + " Dosya başarıyla indirildi.");
                            if (downloadList[keys[i]].StartsWith("image"))
                            {
                                string[] imageSplit = downloadList[keys[i]].Split(new string[] { " - " }, StringSplitOptions.None);

                                PlayList pList = new PlayList();
                                pList.Type = "image";
                                pList.Size = keys[i];
                                pList.FilePath = AppDomain.CurrentDomain.BaseDirectory + sourcePath;
                                string fileName2 = sourcePath.Replace("images\\", "");
                                pList.Name = fileName2;
                                pList.VideoUrl = downloadpath;
                                pList.Time = Int32.Parse(imageSplit[1]);
                                Program.con.AddList(pList);
                            }
                            else
                            {
                                PlayList pList = new PlayList();
                                pList.Type = "video";
                                pList.FilePath = AppDomain.CurrentDomain.BaseDirectory + sourcePath;
                                string fileName2 = sourcePath.Replace("videos\\", "");
                                pList.Name = fileName2;
                                pList.Size = keys[i];
                                pList.VideoUrl = downloadpath;
                                con.AddList(pList);
                            }


                            // Stores the raw entry string, whereas Check stores the relative path.
                            playList[keys[i]] = downloadList[keys[i]];
                            if (firstOpen)
                            {
                                // Playback starts from here only when nothing is playing and the
                                // video player has no URL loaded; continueNews lets ChangeForm
                                // step past news entries that have no news yet.
                                if (videoPlayer.mp.URL == "")
                                {
                                    Program.continueNews = true;
                                    ChangeForm("load");
                                    firstOpen = false;
                                }
                            }

                        }
                        else
                        {
                            Console.WriteLine("Dosya indirme işlemi başarısız: " + response.StatusCode);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Hata: " + ex.Message);
                    }
                }
            }

            // Runs after every entry, including failed ones; the next poll's Check queues any
            // still-missing file again.
            _timer.Start();
            downloadList.Clear();
            if (Program.con.PlayListNews())
            {
                NewsRequest();
            }
        }

        /// <summary>
        /// Requests newsRequest as a JSON array and stores each item with up to four of its
        /// pictures in the database. It records each title with its joined picture links, then runs
        /// CheckNews. Errors are only logged.
        /// </summary>
        private static async Task NewsRequest()
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    string url = newsRequest;

                    HttpResponseMessage response = await client.GetAsync(url);

                    // Cleared once a response arrives, so a non-success status leaves no titles
                    // for CheckNews.
                    checkNewsList.Clear();

                    if (response.IsSuccessStatusCode)
                    {
                        string responseData = await response.Content.ReadAsStringAsync();

                        Console.WriteLine("Haberler İndiriliyor.");

                        JArray customData = JArray.Parse(responseData);


                        for (int i = 0; i < customData.Count; i++)
                        {
                            Newsdb news = new Newsdb();
                            JObject data = JsonConvert.DeserializeObject<JObject>(customData[i].ToString());
                            news.Title = data["Title"].ToString();
                            news.Text = data["ShortDescription"].ToString();
                            // Size holds the item's position in the response.
                            news.Size = i;
                            JArray image = JArray.Parse(data["GalleryImages"].ToString());
                            
                            con.AddNews(news);
                            checkNewsList.Add(i, news.Title);


                            // Caps pictures at four: six gallery images give 4, two give 2.
                            int size = 4;
                            if (image.Count < 4)
                            {
                                size = image.Count;
                            }

                            string imageLinks = "";
                            for (int j = 0; j < size; j++)
                            {
                                NewsImagedb newsImage = new NewsImagedb();
                                string path = image[j].ToString();
                                newsImage.Url = path;
                                string[] arr = path.Split('/');
                                string name = arr[arr.Length - 1];
                                // The last URL segment names the file, so ".../g/p.jpg" becomes
                                // "news/p.jpg"; CheckNews and DownloadNewsAsync derive the same
                                // name.
                                newsImage.FilePath = "news/" + name;
                                con.AddNewsImage(news, newsImage);
                                imageLinks = imageLinks + image[j].ToString() + " - ";
                                
                            }

                            // Removes the trailing " - " separator, e.g. "u1 - u2 - " becomes "u1
                            // - u2"; an item without pictures keeps "". CheckNews splits on the same
                            // separator.
                            imageLinks = imageLinks.Substring(0, Math.Max(0, imageLinks.Length - 3));
                            // Keyed by title, so two items with the same title leave the later
                            // one's links.
                            checkNewsImageList[news.Title] = imageLinks;
                            Console.WriteLine(news.Title + " haberi için " + size + " adet görsel listeye eklendi.");
                            
                        }
                        CheckNews();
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
            }
        }
        /// <summary>
        /// Queues each picture link whose file name isn't yet in the base news folder, keyed from 0
        /// in the order found. It then starts DownloadNewsAsync for them and runs DeleteNewsCheck
        /// on the folder.
        /// </summary>
        private static async Task CheckNews()
        {
            int k = 0;
            for (int j = 0; j < checkNewsList.Count; j++)
            {
                

                if (!Directory.Exists("news"))
                {
                    Directory.CreateDirectory("news");
                    System.Console.WriteLine("news adında klasör oluşturuldu.");
                }

                string title = checkNewsList[j];
                // Every title in checkNewsList has an entry here, because NewsRequest sets both in
                // the same pass.
                string links = checkNewsImageList[title];
                // RemoveEmptyEntries makes an item with no pictures, stored as "", yield no links.
                string[] arrlinks = links.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < arrlinks.Length; i++)
                {
                    string link = arrlinks[i];
                    string[] arr = link.Split('/');
                    string name = arr[arr.Length - 1];

                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "news/" + name))
                    {
                        downloadNewsImageList.Add(k, link);
                        k++;
                    }
                }
            }
            if (downloadNewsImageList.Count > 0)
            {
                // Not awaited: it returns at its first await, so DeleteNewsCheck below starts
                // while pictures may still be downloading.
                DownloadNewsAsync();
            }
            else
            {
                Console.WriteLine("Tüm görseller daha önce indirilmiş.");
            }
            DeleteNewsCheck();
        }
        /// <summary>
        /// Deletes files in the base news folder whose names aren't among the values from
        /// con.GetNewsImage(), unless they match an image listed for the news on screen.
        /// </summary>
        private static async Task DeleteNewsCheck()
        {
            Console.WriteLine("News Deleter Start");
            {
                string klasorYolu = AppDomain.CurrentDomain.BaseDirectory + "news";
                string[] dosyaListesi = Directory.GetFiles(klasorYolu);
                // Indexed 0..Count-1 below, so its keys must run from 0 without gaps.
                Dictionary<int, string> newsImageList = Program.con.GetNewsImage();
                foreach (string dosya in dosyaListesi)
                {
                    Console.WriteLine("News Image File Name: " + Path.GetFileName(dosya));
                    bool unlisted = true;
                    for (int i = 0; i < newsImageList.Count; i++)
                    {
                        if (Path.GetFileName(dosya) == newsImageList[i])
                        {
                            unlisted = false;
                        }
                    }
                    if (unlisted)
                    {
                        // Looked up for each unlisted file; a null result lets the file be
                        // deleted.
                        Dictionary<int, String> activeNewsImages = con.GetNewImages(activeNews);
                        bool delete = true;
                        if (activeNewsImages != null)
                        {
                            for (int i = 0; i < activeNewsImages.Count; i++)
                            {
                                // Compares the full path from GetFiles, not the bare file name
                                // used above.
                                if (dosya == activeNewsImages[i])
                                {
                                    delete = false;
                                }
                            }
                        }

                        if (delete)
                        {
                            File.Delete(dosya);
                            Console.WriteLine("News image deleted: " + Path.GetFileName(dosya));
                        }

                    }
                }
            }

        }
        /// <summary>
        /// Downloads each queued link, one at a time, into the base news folder under its last URL
        /// segment. Failures are logged, and the loop continues. The queue is cleared only at the
        /// end, which lets ChangeForm show news again.
        /// </summary>
        private static async Task DownloadNewsAsync()
        {
            for (int i = 0; i < downloadNewsImageList.Count; i++)
            {
                // Reads keys 0..Count-1, matching the numbering CheckNews gives them with k.
                string[] arr = downloadNewsImageList[i].Split('/');
                string fileName = arr[arr.Length - 1];
                using (HttpClient client = new HttpClient())
                {
                    try
                    {
                        string downloadpath = downloadNewsImageList[i];
                        // Rejects a name that resolves outside the news folder before any request
                        // is made.
                        if (!IsInsideFolder(AppDomain.CurrentDomain.BaseDirectory + "news/" + fileName, AppDomain.CurrentDomain.BaseDirectory + "news"))
                        {
                            Console.WriteLine("Geçersiz dosya yolu: " + fileName);
                            continue;
                        }
                        Console.WriteLine(downloadpath);
                        HttpResponseMessage response = await client.GetAsync(downloadpath);
                        
                        Console.WriteLine(AppDomain.CurrentDomain.BaseDirectory + "news/" + fileName);
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream contentStream = await response.Content.ReadAsStreamAsync())
                            using (FileStream fileStream = File.Create(AppDomain.CurrentDomain.BaseDirectory + "news/" + fileName))
                            {
                                await contentStream.CopyToAsync(fileStream);

                            }

                            Console.WriteLine(fileName + " Dosya başarıyla indirildi.");

                        }
                        else
                        {
                            Console.WriteLine("Dosya indirme işlemi başarısız: " + response.StatusCode);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Hata: " + ex.Message);
                    }
                }
            }

            downloadNewsImageList.Clear();
        }

        /// <summary>
        /// Logs the URL loaded in VideoPlayer.me's player, then blocks the calling thread for five
        /// seconds.
        /// </summary>
        private static void PlayVideo()
        {
            Console.WriteLine(VideoPlayer.me.mp.URL);
            Thread.Sleep(5000);


            Console.WriteLine("Play Çalıştı");
            Console.WriteLine("ControllerThread Çalıştı");
        }

        /// <summary>
        /// True when path, once resolved, lies under folder, ignoring case. The root gets exactly
        /// one trailing separator: with folder "C:\app\news", "C:\app\news2\x.jpg" fails and
        /// "C:\app\news\x.jpg" passes, while "C:\app\news\..\x.jpg" resolves to "C:\app\x.jpg" and
        /// fails.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string fullPath = Path.GetFullPath(path);
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
