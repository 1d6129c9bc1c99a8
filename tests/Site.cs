using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldaDor.Tests
{
    /// <summary>
    /// A browser session on the site that test.sh started (RALDADOR_URL) on its own copy of the
    /// web root (RALDADOR_SITE), whose database the tests read and write directly.
    /// </summary>
    public class Site : IDisposable
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("RALDADOR_URL") ?? "http://127.0.0.1:8090";
        public static readonly string Root = Environment.GetEnvironmentVariable("RALDADOR_SITE") ?? "";
        public static readonly string Db = Path.Combine(Root, "App_Data", "RaldaDorApp.db");

        static Site()
        {
            // The DAL's connection string names |DataDirectory|, as on the site.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Root, "App_Data"));
        }

        readonly HttpClient client;

        public Site()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
            client = new HttpClient(handler) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromMinutes(3) };
        }

        /// <summary>A session signed in as the seeded admin.</summary>
        public static Site Admin()
        {
            var site = new Site();
            var page = site.Post("/Account/Login?returnUrl=%2Fadmin%2FDashBoard%2FIndex",
                "email", "superadmin@admin.com", "password", "Admin#2026");
            Assert.Contains("Dashboard", page.Text);
            return site;
        }

        public Page Get(string path)
        {
            return new Page(client.GetAsync(path).Result);
        }

        /// <summary>Posts a form; fields are name, value, name, value, ...</summary>
        public Page Post(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return new Page(client.PostAsync(path, new FormUrlEncodedContent(pairs)).Result);
        }

        /// <summary>Posts a form as the admin pages do: with the anti-forgery token of their layout.</summary>
        public Page PostWithToken(string path, params string[] fields)
        {
            var layout = Get("/admin/DashBoard/Index").Text;
            var token = Regex.Match(layout, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            return Post(path, fields.Concat(new[] { "__RequestVerificationToken", token }).ToArray());
        }

        /// <summary>Posts a multipart form: the fields, then each file as field, file name, content.</summary>
        public Page PostFiles(string path, string[] fields, params Tuple<string, string, byte[]>[] files)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
                content.Add(new StringContent(fields[i + 1]), fields[i]);
            foreach (var file in files)
            {
                var part = new ByteArrayContent(file.Item3);
                if (file.Item2 != "")
                {
                    content.Add(part, file.Item1, file.Item2);
                    continue;
                }
                // A file input left empty: a browser still sends its part, with an empty file name.
                part.Headers.Add("Content-Disposition", "form-data; name=\"" + file.Item1 + "\"; filename=\"\"");
                part.Headers.Add("Content-Type", "application/octet-stream");
                content.Add(part);
            }
            return new Page(client.PostAsync(path, content).Result);
        }

        /// <summary>A name no other test uses: the prefix and eight random hex digits.</summary>
        public static string Unique(string prefix = "")
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// An admin Search answer: fields are name, value, ...; page 1 of 10 sorted by Id DESC
        /// unless the fields give jtStartIndex, jtPageSize or jtSorting.
        /// </summary>
        public JObject Search(string controller, params string[] fields)
        {
            var all = new List<string> { "jtStartIndex", "0", "jtPageSize", "10", "jtSorting", "Id DESC" };
            for (int i = 0; i < fields.Length; i += 2)
            {
                int at = all.IndexOf(fields[i]);
                if (at >= 0) all[at + 1] = fields[i + 1]; else all.AddRange(new[] { fields[i], fields[i + 1] });
            }
            return JObject.Parse(Post("/admin/" + controller + "/Search", all.ToArray()).Text);
        }

        public static string[] Titles(JObject result)
        {
            return result["Records"].Select(r => (string)r["Title"]).ToArray();
        }

        public static Tuple<string, string, byte[]> File(string field, string fileName, string text = "file")
        {
            return Tuple.Create(field, fileName, System.Text.Encoding.UTF8.GetBytes(text));
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, args))
                return command.ExecuteScalar();
        }

        /// <summary>Runs an INSERT and gives the new row's id.</summary>
        public static int Insert(string sql, params object[] args)
        {
            return Convert.ToInt32(Scalar(sql + "; SELECT last_insert_rowid()", args));
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, args))
                return command.ExecuteNonQuery();
        }

        static SQLiteConnection Open()
        {
            var connection = new SQLiteConnection("Data Source=" + Db);
            connection.Open();
            return connection;
        }

        /// <summary>The values fill the parameters @p0, @p1, ... of the SQL.</summary>
        static SQLiteCommand Command(SQLiteConnection connection, string sql, object[] args)
        {
            var command = new SQLiteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i]);
            return command;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }

    /// <summary>A response: its status, the URL it ended on after redirects, and its text.</summary>
    public class Page
    {
        public Page(HttpResponseMessage response)
        {
            Status = (int)response.StatusCode;
            FinalUrl = response.RequestMessage.RequestUri.PathAndQuery;
            Text = response.Content.ReadAsStringAsync().Result;
        }

        public int Status { get; private set; }
        public string FinalUrl { get; private set; }
        public string Text { get; private set; }
    }
}
