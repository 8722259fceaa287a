/*
 * Sends an HTML fragment to a remote conversion service, whose URL comes from the TagApiUrl app
 * setting, and keeps the reply. HTTP削除 turns CRLF into § before URL-encoding, posts the result as
 * form data with fixed t and hash fields, and restores CRLF in the raw JSON text before parsing
 * it. The converted markup goes to N_HTML, and H_Kaku records whether the service reported
 * failure. Callers read both properties after the call returns.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace カテゴリページ更新君
{
    class ZalmeFenタグ削除
    {
        public string N_HTML { get; set; }
        public bool H_Kaku { get; set; }

        public void HTTP削除(string HTML)
        {

            // Line breaks travel as § and come back as CRLF. A § already in the input therefore
            // also returns as a CRLF.
            string postDataString =
                "q=" + HttpUtility.UrlEncode(HTML.Replace("\r\n", "§")) + "&t=pc&hash=YOUR_API_HASH";
            byte[] postDataBytes = Encoding.UTF8.GetBytes(postDataString);


            // ServicePointManager is process-wide, so this protocol setting applies to every later
            // request in the application.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            WebRequest req =
            WebRequest.Create(ConfigurationManager.AppSettings["TagApiUrl"]);
            //メソッドをPOSTに
            req.Method = "POST";
            //送信するデータの長さを指定
            req.ContentLength = postDataBytes.Length;
            //ContentTypeプロパティを "application/x-www-form-urlencoded" に
            req.ContentType = "application/x-www-form-urlencoded";

            //要求ストリームを取得
            Stream reqStream = req.GetRequestStream();
            //POST送信するデータを書き込む
            reqStream.Write(postDataBytes, 0, postDataBytes.Length);
            reqStream.Close();

            string resJson = "";      

            //WebResponseを取得
            using (WebResponse res = req.GetResponse())
            {
                //WebResponseから応答ストリームを取得
                Stream resStream = res.GetResponseStream();

                //応答ストリームから受信したデータを取得する
                Encoding enc = Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(resStream, enc);
                // The § substitution runs on the raw JSON text before parsing, so the restored
                // line breaks land inside the parsed html string.
                resJson = sr.ReadToEnd().Replace("§", "\r\n");

                // This throws if the reply is not JSON; the response is closed all the same. On an
                // HTTP error, GetResponse has already thrown.
                dynamic jObj = JsonConvert.DeserializeObject(resJson);

          
                resStream.Close();
                resStream.Dispose();
                sr.Close();
                sr.Dispose();

                N_HTML = jObj.html;

                // Only the exact status "Fail" sets H_Kaku. Any other status, or a missing one,
                // leaves it false.
                if (jObj.convstatus == "Fail")
                {
                    H_Kaku = true;
                }
                else
                {
                    H_Kaku = false;
                }
            }
        }
    }
}
