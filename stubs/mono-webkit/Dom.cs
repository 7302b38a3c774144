// Stand-in for the browser engine of this project: the element tree behind Mono's HtmlDocument and
// HtmlElement (Mono.WebBrowser.DOM interfaces). Events run the handlers attached to a node when
// FireEvent (HtmlElement.RaiseEvent, e.g. "onclick") is called; there is no script.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class Node : INode
    {
        internal Document doc;
        internal Node parent;
        internal readonly List<Node> kids = new List<Node>();
        readonly Dictionary<string, List<Delegate>> handlers = new Dictionary<string, List<Delegate>>();

        public Node(Document owner) { doc = owner; }
        public virtual NodeType Type => NodeType.Text;
        public virtual string LocalName => "#text";
        public virtual string Value { get; set; }
        public IDocument Owner => doc;
        public INode Parent => parent;
        public INode FirstChild => kids.FirstOrDefault();
        public INode LastChild => kids.LastOrDefault();
        public INode Next => Sibling(1);
        public INode Previous => Sibling(-1);
        public INodeList ChildNodes => new Coll(kids);
        public virtual IAttributeCollection Attributes => new Coll(new Node[0]);
        public IntPtr AccessibleObject => IntPtr.Zero;

        Node Sibling(int step)
        {
            int i = parent == null ? -1 : parent.kids.IndexOf(this) + step;
            return parent != null && i >= 0 && i < parent.kids.Count ? parent.kids[i] : null;
        }

        internal IEnumerable<Element> Descendants()
        {
            foreach (var k in kids.OfType<Element>())
            {
                yield return k;
                foreach (var d in k.Descendants()) yield return d;
            }
        }

        public INode InsertBefore(INode newChild, INode refChild)
        {
            var c = (Node)newChild;
            c.parent?.kids.Remove(c);
            int i = refChild == null ? -1 : kids.IndexOf((Node)refChild);
            kids.Insert(i < 0 ? kids.Count : i, c);
            c.parent = this;
            return c;
        }
        public INode AppendChild(INode newChild) => InsertBefore(newChild, null);
        public INode RemoveChild(INode child) { var c = (Node)child; if (kids.Remove(c)) c.parent = null; return c; }
        public INode ReplaceChild(INode newChild, INode oldChild) { InsertBefore(newChild, oldChild); return RemoveChild(oldChild); }

        static string Key(string name) { name = (name ?? "").ToLowerInvariant(); return name.StartsWith("on") ? name.Substring(2) : name; }
        void On(string name, Delegate d) { if (d == null) return; if (!handlers.TryGetValue(name, out var l)) handlers[name] = l = new List<Delegate>(); l.Add(d); }
        void Off(string name, Delegate d) { if (handlers.TryGetValue(name, out var l)) l.Remove(d); }
        public void AttachEventHandler(string eventName, EventHandler handler) => On(Key(eventName), handler);
        public void DetachEventHandler(string eventName, EventHandler handler) => Off(Key(eventName), handler);
        public void AttachEventHandler(string eventName, Delegate handler) => On(Key(eventName), handler);
        public void DetachEventHandler(string eventName, Delegate handler) => Off(Key(eventName), handler);

        // Runs the handlers of one event ("onclick" or "click"), whether attached as an event or by name.
        public void FireEvent(string eventName)
        {
            if (!handlers.TryGetValue(Key(eventName), out var l)) return;
            foreach (var h in l.ToArray())
            {
                if (h is NodeEventHandler n) n(this, new NodeEventArgs(this));
                else if (h is EventHandler e) e(this, EventArgs.Empty);
                else h.DynamicInvoke(this, EventArgs.Empty);
            }
        }

        public event NodeEventHandler Click { add => On("click", value); remove => Off("click", value); }
        public event NodeEventHandler DoubleClick { add => On("dblclick", value); remove => Off("dblclick", value); }
        public event NodeEventHandler KeyDown { add => On("keydown", value); remove => Off("keydown", value); }
        public event NodeEventHandler KeyPress { add => On("keypress", value); remove => Off("keypress", value); }
        public event NodeEventHandler KeyUp { add => On("keyup", value); remove => Off("keyup", value); }
        public event NodeEventHandler MouseDown { add => On("mousedown", value); remove => Off("mousedown", value); }
        public event NodeEventHandler MouseEnter { add => On("mouseenter", value); remove => Off("mouseenter", value); }
        public event NodeEventHandler MouseLeave { add => On("mouseleave", value); remove => Off("mouseleave", value); }
        public event NodeEventHandler MouseMove { add => On("mousemove", value); remove => Off("mousemove", value); }
        public event NodeEventHandler MouseOver { add => On("mouseover", value); remove => Off("mouseover", value); }
        public event NodeEventHandler MouseUp { add => On("mouseup", value); remove => Off("mouseup", value); }
        public event NodeEventHandler OnFocus { add => On("focus", value); remove => Off("focus", value); }
        public event NodeEventHandler OnBlur { add => On("blur", value); remove => Off("blur", value); }
    }

    public class TextNode : Node
    {
        public TextNode(Document owner, string text) : base(owner) { Value = text; }
    }

    public class Attr : Node, IAttribute
    {
        public Attr(Document owner, string name, string value) : base(owner) { Name = name; Value = value; }
        public string Name { get; }
        public override NodeType Type => NodeType.Attribute;
        public override string LocalName => Name;
    }

    public class Element : Node, IElement
    {
        internal readonly string tag;
        internal readonly Dictionary<string, string> attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Element(Document owner, string tagName) : base(owner) { tag = tagName.ToUpperInvariant(); }
        public override NodeType Type => NodeType.Element;
        public override string LocalName => tag.ToLowerInvariant();
        public override string Value { get => null; set { } }
        public override IAttributeCollection Attributes => new Coll(attrs.Select(a => new Attr(doc, a.Key, a.Value)));
        public string TagName => tag;
        public IElement AppendChild(IElement newChild) => (IElement)AppendChild((INode)newChild);

        // As the IE engine does, a few names reach properties rather than attributes.
        public bool HasAttribute(string name) => attrs.ContainsKey(name);
        public string GetAttribute(string name)
        {
            switch ((name ?? "").ToLowerInvariant())
            {
                case "innertext": return InnerText;
                case "innerhtml": return InnerHTML;
            }
            return attrs.TryGetValue(name, out var v) ? v : "";
        }
        public void SetAttribute(string name, string value)
        {
            switch ((name ?? "").ToLowerInvariant())
            {
                case "innertext": InnerText = value; return;
                case "innerhtml": InnerHTML = value; return;
                case "style": Style = value; return;
            }
            attrs[name] = value ?? "";
        }

        // Read back as IE normalises it: "display:none;" becomes "DISPLAY: none".
        public string Style
        {
            get => attrs.TryGetValue("style", out var s) ? s : "";
            set => attrs["style"] = string.Join("; ", (value ?? "").Split(';').Select(p => p.Split(new[] { ':' }, 2))
                .Where(p => p.Length == 2 && p[0].Trim() != "").Select(p => p[0].Trim().ToUpperInvariant() + ": " + p[1].Trim()));
        }

        public string InnerText
        {
            get { if (tag == "INPUT") return ""; var sb = new StringBuilder(); Text(this, sb); return sb.ToString(); }
            set
            {
                if (tag == "INPUT") { attrs["value"] = value ?? ""; return; }
                kids.Clear();
                if (!string.IsNullOrEmpty(value)) AppendChild(new TextNode(doc, value));
            }
        }
        static void Text(Node n, StringBuilder sb) { foreach (var k in n.kids) if (k is Element) Text(k, sb); else if (k.Type == NodeType.Text) sb.Append(k.Value); }

        public string InnerHTML
        {
            get { var sb = new StringBuilder(); foreach (var k in kids) HtmlParser.Write(k, sb); return sb.ToString(); }
            set { kids.Clear(); HtmlParser.Parse(value ?? "", this); }
        }
        public string OuterHTML
        {
            get { var sb = new StringBuilder(); HtmlParser.Write(this, sb); return sb.ToString(); }
            set { var p = parent; if (p == null) return; var holder = new Element(doc, "DIV"); HtmlParser.Parse(value ?? "", holder); foreach (var k in holder.kids.ToArray()) p.InsertBefore(k, this); p.RemoveChild(this); }
        }
        public string OuterText
        {
            get => InnerText;
            set { parent?.ReplaceChild(new TextNode(doc, value ?? ""), this); }
        }

        public IElementCollection All => new Coll(Descendants());
        public IElementCollection Children => new Coll(kids.OfType<Element>());
        public IElementCollection GetElementsByTagName(string name) => new Coll(Descendants().Where(e => name == "*" || e.tag == name.ToUpperInvariant()));
        public bool Disabled { get => HasAttribute("disabled"); set { if (value) attrs["disabled"] = "disabled"; else attrs.Remove("disabled"); } }
        public int TabIndex { get => int.TryParse(GetAttribute("tabindex"), out var i) ? i : 0; set => attrs["tabindex"] = value.ToString(); }
        public void Focus() { doc.active = this; }
        public void Blur() { if (doc.active == this) doc.active = null; }
        /// <summary>
        /// This does nothing here. A real engine scrolls the element into view.
        /// </summary>
        public void ScrollIntoView(bool top) { }
        /// <summary>
        /// Layout sizes and offsets are always 0 in this stub. A rendering engine reports the
        /// laid-out size in pixels.
        /// </summary>
        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => parent as Element;
        public Stream ContentStream => new MemoryStream(Encoding.UTF8.GetBytes(OuterHTML));
    }

    public class Document : Node, IDocument
    {
        readonly string url;
        internal Element active;

        public Document(string html = "", string uri = "about:blank") : base(null) { doc = this; url = uri; HtmlParser.Parse(html, this); Complete(); }
        public override NodeType Type => NodeType.Document;
        public override string LocalName => "#document";

        // Like a browser, an empty or partial page still gets its html and body elements.
        void Complete()
        {
            var root = (Element)DocumentElement ?? (Element)AppendChild(new Element(this, "HTML"));
            if (!Descendants().Any(e => e.tag == "BODY")) root.AppendChild(new Element(this, "BODY"));
        }
        public IElement DocumentElement => kids.OfType<Element>().FirstOrDefault();
        public IElement Body => Descendants().FirstOrDefault(e => e.tag == "BODY") ?? DocumentElement;
        public IElement Active => active ?? Body;
        public IElement GetElementById(string id) => Descendants().FirstOrDefault(e => e.attrs.TryGetValue("id", out var v) && v == id);
        public IElement CreateElement(string tagName) => new Element(this, tagName);
        public IAttribute CreateAttribute(string name) => new Attr(this, name, "");
        /// <summary>
        /// This is always null here because nothing is laid out. A real engine returns the element
        /// at that point.
        /// </summary>
        public IElement GetElement(int x, int y) => null;
        public IElementCollection GetElementsByTagName(string name) => new Coll(Descendants().Where(e => name == "*" || e.tag == name.ToUpperInvariant()));
        public void Write(string text) => HtmlParser.Parse(text ?? "", (Node)Body);
        /// <summary>
        /// This runs nothing and returns an empty string. A real engine executes the script.
        /// </summary>
        public string InvokeScript(string script) => "";
        /// <summary>
        /// Setting the title is ignored in this stub. In a browser it changes the TITLE element.
        /// </summary>
        public string Title { get => Descendants().FirstOrDefault(e => e.tag == "TITLE")?.InnerText ?? ""; set { } }
        public string Url => url;
        public string Domain => "";
        public string Charset { get; set; } = "utf-8";
        public string Cookie { get; set; } = "";
        public string ActiveLinkColor { get; set; }
        public string Background { get; set; }
        public string BackColor { get; set; }
        public string ForeColor { get; set; }
        public string LinkColor { get; set; }
        public string VisitedLinkColor { get; set; }
        public IElementCollection Anchors => GetElementsByTagName("A");
        public IElementCollection Links => GetElementsByTagName("A");
        public IElementCollection Applets => GetElementsByTagName("APPLET");
        public IElementCollection Forms => GetElementsByTagName("FORM");
        public IElementCollection Images => GetElementsByTagName("IMG");
        public IDocumentType DocType => null;
        public IDOMImplementation Implementation => null;
        public IStylesheetList Stylesheets => null;
        public IWindow Window => null;
        public event EventHandler LoadStopped;
    }

    public class Coll : ArrayList, IElementCollection, IAttributeCollection
    {
        public Coll(IEnumerable items) { foreach (var i in items) Add(i); }
        IElement IElementCollection.this[int index] { get => (IElement)this[index]; set => this[index] = value; }
        INode INodeList.this[int index] { get => (INode)this[index]; set => this[index] = value; }
        IAttribute IAttributeCollection.this[string name] => this.OfType<IAttribute>().FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        public bool Exists(string name) => ((IAttributeCollection)this)[name] != null;
    }
}
