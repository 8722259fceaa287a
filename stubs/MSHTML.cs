// Stand-in for the MSHTML COM HTML-document library (Internet Explorer's parser): the members the
// program calls, over HtmlAgilityPack, so the program parses page source here without Windows.
// Compiled into the program.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HtmlAgilityPack;

namespace MSHTML
{
    public interface IHTMLDocument2
    {
        void write(params object[] psarray);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        dynamic item(object name = null, object index = null);
    }

    public interface IHTMLElement
    {
        string innerText { get; }
        string innerHTML { get; }
        dynamic getAttribute(string strAttributeName, int lFlags = 0);
    }

    public interface IHTMLElement2
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public class HTMLDocument : IHTMLDocument2
    {
        private string html = "";
        private HtmlDocument document = new HtmlDocument();

        static HTMLDocument()
        {
            // By default HtmlAgilityPack treats <option> and <form> as empty elements, which puts an
            // option's text and a form's fields outside them.
            HtmlNode.ElementsFlags.Remove("option");
            HtmlNode.ElementsFlags.Remove("form");
        }

        public void write(params object[] psarray)
        {
            foreach (object part in psarray)
            {
                html += part;
            }
            document = new HtmlDocument();
            document.LoadHtml(html);
        }

        public IHTMLElement getElementById(string v)
        {
            HtmlNode node = document.DocumentNode.Descendants().FirstOrDefault(n => HTMLElement.Attribute(n, "id") == v);
            return node == null ? null : new HTMLElement(node);
        }

        public IHTMLElementCollection getElementsByName(string v)
        {
            return new HTMLElementCollection(document.DocumentNode.Descendants().Where(n => HTMLElement.Attribute(n, "name") == v));
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return HTMLElement.ByTagName(document.DocumentNode, v);
        }
    }

    public class HTMLElementCollection : IHTMLElementCollection
    {
        private readonly List<HTMLElement> elements;

        public HTMLElementCollection(IEnumerable<HtmlNode> nodes)
        {
            elements = nodes.Select(n => new HTMLElement(n)).ToList();
        }

        public dynamic item(object name = null, object index = null)
        {
            // The name argument is always read as an index and index is ignored: a null name gives
            // the first element and a text name such as "x" throws FormatException. MSHTML instead
            // looks a text name up by id or name attribute and uses index to choose among several
            // matches.
            int i = System.Convert.ToInt32(name);
            return i >= 0 && i < elements.Count ? elements[i] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return elements.GetEnumerator();
        }
    }

    public class HTMLElement : IHTMLElement, IHTMLElement2
    {
        private readonly HtmlNode node;

        public HTMLElement(HtmlNode node)
        {
            this.node = node;
        }

        public string innerText
        {
            // Text only joins the text nodes, so <br> and block elements add no line breaks here,
            // unlike MSHTML, whose innerText puts line breaks where the rendered layout has them.
            get { return Text(node); }
        }

        public string innerHTML
        {
            get { return node.InnerHtml; }
        }

        public dynamic getAttribute(string strAttributeName, int lFlags = 0)
        {
            if (strAttributeName == "checked") return node.Attributes["checked"] != null;
            return Attribute(node, strAttributeName);
        }

        public string value
        {
            get
            {
                if (node.Name == "select")
                {
                    List<HtmlNode> options = node.Descendants("option").ToList();
                    HtmlNode option = options.FirstOrDefault(o => o.Attributes["selected"] != null) ?? options.FirstOrDefault();
                    if (option == null) return "";
                    return Attribute(option, "value") ?? Text(option).Trim();
                }
                if (node.Name == "textarea") return Text(node);
                return Attribute(node, "value");
            }
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return ByTagName(node, v);
        }

        internal static IHTMLElementCollection ByTagName(HtmlNode root, string tag)
        {
            tag = tag.ToLowerInvariant();
            return new HTMLElementCollection(root.Descendants().Where(n => n.NodeType == HtmlNodeType.Element && n.Name == tag));
        }

        internal static string Attribute(HtmlNode node, string name)
        {
            HtmlAttribute attribute = node.Attributes[name];
            return attribute == null ? null : WebUtility.HtmlDecode(attribute.Value);
        }

        // The text of a node with HTML entities decoded; comments (and the doctype) give nothing.
        internal static string Text(HtmlNode node)
        {
            if (node.NodeType == HtmlNodeType.Text) return WebUtility.HtmlDecode(((HtmlTextNode)node).Text);
            if (node.NodeType == HtmlNodeType.Comment) return "";
            return string.Concat(node.ChildNodes.Select(Text));
        }
    }
}
