// Stand-in for the Indonetwork site: answers the plug-in's search and user requests from site.json.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsalin
{
    public static class IndonetworkSite
    {
        public static void Start(string prefix)
        {
            var site = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(IndonetworkSite).Assembly.CodeBase).LocalPath), "site.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                    Answer(listener.GetContext(), site, prefix);
            });
        }

        static void Answer(HttpListenerContext context, JObject site, string prefix)
        {
            var request = context.Request;
            var companies = site["companies"].Children();
            object body = null;
            if (request.Url.AbsolutePath == "/search")
            {
                int page = int.Parse(request.QueryString["page"]);
                body = companies.Where(c => ((string)c["name"]).IndexOf(request.QueryString["q"], StringComparison.OrdinalIgnoreCase) >= 0)
                    .Skip(page * 3 - 3).Take(3)
                    .Select(c => new { Name = c["name"], Url = prefix + "company/" + c["id"], Location = c["location"] });
            }
            else
            {
                var company = companies.FirstOrDefault(c => request.Url.AbsolutePath == "/api/users/" + c["id"]);
                bool login = request.Headers["Authorization"] == "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(site["username"] + ":" + site["password"]));
                if (company != null)
                    body = new { data = new { id = company["id"], name = company["name"], is_phone_visible = login, phone = login ? company["phone"] : null } };
            }
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
