using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using talveRia.MoreClass;

namespace talveRia.Utils
{
    /// <summary>
    /// Reads XML files: a document into class T (XmlSerializer) and UTM replies (root &lt;A&gt;), where T is unused.
    /// </summary>
    public static class ParseXml<T>
    {
        /// <summary>
        /// Document from the file; null (default) on error, the error goes to the log.
        /// </summary>
        public static T Parse(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                Log.Add("Ошибка разбора файла " + file, e.Message + (e.InnerException == null ? string.Empty : " " + e.InnerException.Message));
                return default(T);
            }
        }

        /// <summary>
        /// UTM reply to a send: url and sign. On an &lt;error&gt; reply or an unreadable file Url is empty,
        /// and Sign_ReplyId holds the error text.
        /// </summary>
        public static UtmReply GetReturnQueryClient(string file)
        {
            try
            {
                var root = Load(file);
                var error = Child(root, "error");
                if (!string.IsNullOrEmpty(error))
                    return new UtmReply { Sign_ReplyId = error };
                var url = Child(root, "url");
                if (string.IsNullOrEmpty(url))
                    return new UtmReply { Sign_ReplyId = "Нет идентификатора в ответе УТМ " + file };
                return new UtmReply { Url = url, Sign_ReplyId = Child(root, "sign") };
            }
            catch (Exception e)
            {
                Log.Add("Ошибка чтения ответа УТМ " + file, e.Message);
                return new UtmReply { Sign_ReplyId = e.Message };
            }
        }

        /// <summary>
        /// Links from a UTM list &lt;A&gt;&lt;url replyId=".."&gt;..&lt;/url&gt;..&lt;/A&gt;; an empty list if the file is not such a list.
        /// </summary>
        public static List<UtmLink> GetReturnQueryList(string file)
        {
            try
            {
                var root = Load(file);
                if (root == null || root.Name.LocalName != "A")
                    return new List<UtmLink>();
                return root.Elements().Where(x => x.Name.LocalName == "url")
                    .Select(x => new UtmLink { ReplyId = (string)x.Attribute("replyId"), Url = x.Value.Trim() }).ToList();
            }
            catch (Exception e)
            {
                Log.Add("Ошибка чтения списка УТМ " + file, e.Message);
                return new List<UtmLink>();
            }
        }

        private static XElement Load(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                return XDocument.Load(stream).Root;
            }
        }

        private static string Child(XElement root, string name)
        {
            var x = root?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return x?.Value.Trim();
        }
    }
}
