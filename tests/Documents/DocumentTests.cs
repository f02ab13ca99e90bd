/*
 * Exercises the Core.Documents element model with xunit tests. Two empty element types are
 * registered once through DocTypes, and each test creates a document from DocTypes.NewDocument,
 * edits it between BeginTransaction and EndTransaction, and checks the result. The tests cover
 * undo and redo of committed transactions, rollback by AbortTransaction, XML save and load under a
 * comma-decimal culture, a binary round trip of the element table, copy and paste of an element
 * graph through BinaryFormatter, and cascading deletion. References are stored as element IDs in
 * parameters. The tests check both the stored IDs and the reverse lookup GetElementsReferThis,
 * which must stay in step through every edit, undo and reload.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Core.Documents;
using Core.Documents.CopyPaste;
using Core.XMath;
using Xunit;

namespace DVMPro.Tests.Documents
{
    /// <summary>
    /// Has no members of its own: the tests use it only as a node to add, nest, name and
    /// parametrize through the Element base.
    /// </summary>
    [XElement]
    public class DocNode : Element
    {
    }

    /// <summary>
    /// Its attribute names its own type. The tests use it as a second element type so that OfType
    /// and GetElementsReferThisWithParam&lt;DocLink&gt; can tell links from nodes.
    /// </summary>
    [XElement(typeof(DocLink))]
    public class DocLink : Element
    {
    }

    /// <summary>
    /// The element types register once per process: a second registration throws. Under Mono
    /// DocumentService.LoadXElements cannot read its WPF resource, so they are registered directly.
    /// </summary>
    static class DocTypes
    {
        static DocTypes()
        {
            ElementTable.RegisterElementType<DocNode>();
            ElementTable.RegisterElementType(typeof(DocLink));
        }

        /// <summary>
        /// Calling this member first runs the static constructor, so both types are registered
        /// before any test creates or opens a document.
        /// </summary>
        public static Document NewDocument()
        {
            return DocumentService.NewDocument(OpenModes.New);
        }
    }

    public class DocumentTests
    {
        [Fact]
        public void EditsAreUndoneAndRedone()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var root = doc.AddElement<DocNode>("root");
            var child = root.AddChild<DocNode>();
            child.Name = "child";
            root.Params.SetLength("len", 2.5);
            root.Params.SetInteger("count", 3);
            root.Params.SetVector3("loc", new XVector3(1, 2, 3));
            root.Params.SetColor("color", XColor.FromUInt32(0xFF102030));
            // The reference is stored as the child's ID. Deleting the child in the next
            // transaction is what resets it to 0.
            root.Params.SetElementRef("peer", child.ID);
            doc.EndTransaction();

            doc.BeginTransaction();
            root.Params.SetLength("len", 4);
            // The length change and the deletion share one transaction, so the first Undo below
            // reverts both together.
            child.Delete();
            doc.EndTransaction();

            Assert.Empty(root.Children);
            // Deleting the child cleared the reference to it.
            Assert.Equal(0u, root.Params.GetElementRef("peer"));
            Assert.Equal(4, root.Params.GetLength("len", 0));

            // Undo brings the child back as a new object with the same ID, so the test looks it up
            // again instead of reusing child.
            doc.Undo();
            var back = root.GetChild<DocNode>("child");
            Assert.Equal(child.ID, back.ID);
            Assert.NotSame(child, back);
            Assert.Equal(2.5, root.Params.GetLength("len", 0));
            Assert.Equal(child.ID, root.Params.GetElementRef("peer"));
            // The reverse lookup is rebuilt together with the restored reference.
            Assert.Equal(new[] { root }, back.GetElementsReferThis<DocNode>());

            // Undoing the first transaction removes every element. Two committed transactions take
            // exactly two undos to exhaust the history.
            doc.Undo();
            Assert.Empty(doc.AllElements);
            Assert.False(doc.CanUndo);

            // After Redo, root is looked up again by name and compared by ID rather than by
            // object.
            doc.Redo();
            var root2 = doc.Element<DocNode>("root");
            Assert.Equal(root.ID, root2.ID);
            Assert.Equal(3, root2.Params.GetInteger("count", 0));
            Assert.Equal(new XVector3(1, 2, 3), root2.Params.GetVector3("loc", new XVector3()));
            // The test expects the low byte of 0xFF102030, 0x30, to come back as the blue channel.
            Assert.Equal(0x30, root2.Params.GetColor("color", new XColor()).B);
            Assert.Equal("child", root2.Children.Single().Name);

            doc.Redo();
            Assert.Empty(root2.Children);
            Assert.Equal(4, root2.Params.GetLength("len", 0));
            Assert.False(doc.CanRedo);
        }

        [Fact]
        public void AbortedTransactionLeavesDocumentAsItWas()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var a = doc.AddElement<DocNode>("a");
            var b = doc.AddElement<DocNode>("b");
            var bChild = b.AddChild<DocNode>();
            a.Params.SetInteger("n", 1);
            a.Params.SetElementRef("to", b.ID);
            doc.EndTransaction();

            doc.BeginTransaction();
            a.Name = "renamed";
            a.Params.SetInteger("n", 9);
            a.Params.SetString("added", "x");
            var c = a.AddChild<DocNode>();
            // Moving bChild under a before b is deleted checks that abort restores parentage as
            // well as deletion.
            bChild.Parent = a;
            b.Delete();
            // Everything since BeginTransaction is rolled back: c is disposed, and b with bChild
            // returns to its earlier state.
            doc.AbortTransaction();

            Assert.Equal("a", a.Name);
            Assert.Equal(1, a.Params.GetInteger("n", 0));
            Assert.Null(a.Params["added"]);
            Assert.True(c.IsDisposed);
            Assert.Empty(a.Children);
            Assert.False(b.IsDeleted);
            Assert.Equal(b.ID, a.Params.GetElementRef("to"));
            // Assert.Same: abort restores the original bChild object, whereas Undo in the first
            // test produced a new child object.
            Assert.Same(bChild, b.Children.Single());
            Assert.Equal(new[] { a }, b.GetElementsReferThis<DocNode>());
            // Three elements remain: a, b and bChild.
            Assert.Equal(3, doc.AllElements.Count());

            // Nothing of the aborted transaction reached the history: one undo empties the document.
            doc.Undo();
            Assert.Empty(doc.AllElements);
        }

        [Fact]
        public void SavedDocumentLoadsBackTheSame()
        {
            // Written and read where a comma is the decimal separator.
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 0.125 formats as 0,125, so any culture-sensitive write or parse would
            // break the double, array and vector checks below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SaveAndLoad();
            }
            finally
            {
                // Restored in finally so that a failing assert does not leave later code on this
                // thread running under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Builds a group with two children and a link holding one parameter of each kind, writes
        /// it to XML, opens it again and compares.
        /// </summary>
        static void SaveAndLoad()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var group = doc.AddElement<DocNode>("group");
            var a = group.AddChild<DocNode>();
            var b = group.AddChild<DocNode>();
            b.Name = "b";
            var link = doc.AddElement<DocLink>();
            link.Params.SetElementRef("from", a.ID);
            link.Params.SetElementRefArray("via", new[] { b.ID, a.ID });
            link.Params.SetDouble("d", 0.125);
            link.Params.SetDoubleArray("ds", new[] { 0.5, 2 });
            link.Params.SetBoolArray("flags", new[] { true, false });
            link.Params.SetLocation2("at", new XVector2(-1.5, 7));
            // The newline and the XML special characters must survive escaping and unescaping.
            link.Params.SetScript("script", "line1\nline2 <&>");
            link.Params.SetXData("data", new byte[] { 1, 2, 255 });
            doc.EndTransaction();

            string file = Path.Combine(TestUtil.NewTempDir(), "doc.xml");
            doc.WriteXml().Save(file);
            var loaded = DocumentService.OpenDocument(file, OpenModes.Hidden);

            // Each element becomes one string of ID, ElementType, Name, PID and Number. Sorting
            // both sides makes the comparison independent of enumeration order.
            Assert.Equal(
                doc.AllElements.Select(o_ => o_.ID + o_.ElementType + o_.Name + o_.PID + "/" + o_.Number).OrderBy(o_ => o_),
                loaded.AllElements.Select(o_ => o_.ID + o_.ElementType + o_.Name + o_.PID + "/" + o_.Number).OrderBy(o_ => o_));
            var group2 = loaded.Element<DocNode>("group");
            var a2 = group2.Children.First();
            var b2 = group2.GetChild<DocNode>("b");
            // Children keep their insertion order, a before b, along with their IDs.
            Assert.Equal(new[] { a.ID, b.ID }, group2.Children.Select(o_ => o_.ID));
            var link2 = loaded.Elements.OfType<DocLink>().Single();
            Assert.Equal(a2.ID, link2.Params.GetElementRef("from"));
            Assert.Equal(new[] { b2.ID, a2.ID }, link2.Params.GetElementRefArray("via", null));
            Assert.Equal(new[] { link2 }, b2.GetElementsReferThisWithParam<DocLink>("via"));
            Assert.Equal(0.125, link2.Params.GetDouble("d", 0));
            Assert.Equal(new[] { 0.5, 2 }, link2.Params.GetDoubleArray("ds", null));
            Assert.Equal(new[] { true, false }, link2.Params.GetBoolArray("flags", null));
            Assert.Equal(new XVector2(-1.5, 7), link2.Params.GetLocation2("at", new XVector2()));
            Assert.Equal("line1\nline2 <&>", link2.Params.GetScript("script", null));
            Assert.Equal(new byte[] { 1, 2, 255 }, link2.Params.GetXData("data", null));
            // A parameter read from file is expected in state Old, and the loaded document starts
            // with no undo history.
            Assert.Equal(ParameterStates.Old, link2.Params["via"].State);
            Assert.False(loaded.CanUndo);

            // New elements get IDs past the loaded ones.
            Assert.True(loaded.AddElement<DocNode>().ID > doc.AllElements.Max(o_ => o_.ID));
        }

        [Fact]
        public void EmptiedReferenceListSavesAndLoads()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var a = doc.AddElement<DocNode>("a");
            var link = doc.AddElement<DocLink>("link");
            link.Params.SetElementRefArray("via", new[] { a.ID });
            // Deleting a drops its ID from the array. GetElementRefArray still returns an empty
            // array, not null, and the test checks that this survives save and load.
            a.Delete();
            doc.EndTransaction();
            Assert.Empty(link.Params.GetElementRefArray("via", null));

            string file = Path.Combine(TestUtil.NewTempDir(), "doc.xml");
            doc.WriteXml().Save(file);
            var loaded = DocumentService.OpenDocument(file, OpenModes.Hidden);

            Assert.Empty(loaded.Element<DocLink>("link").Params.GetElementRefArray("via", null));
        }

        [Fact]
        public void ElementsReadBackFromBinaryKeepTheirMaster()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var master = doc.AddElement<DocNode>("master");
            var copy = doc.AddElement<DocNode>("copy");
            // The table records this link, so GetMasterRefers can list the copies by the master's
            // ID.
            copy.Master = master;
            doc.EndTransaction();

            var stream = new MemoryStream();
            doc.ElementTable.WriteBinary(new BinaryWriter(stream));
            // Rewound so that ReadBinary starts at the first byte written.
            stream.Position = 0;
            var loaded = DocTypes.NewDocument();
            // Read into a second document. The master must resolve to that document's own object,
            // and IDs are kept, since master.ID from the source still finds copy2.
            loaded.ElementTable.ReadBinary(new BinaryReader(stream));

            var copy2 = loaded.Element<DocNode>("copy");
            Assert.Same(loaded.Element<DocNode>("master"), copy2.Master);
            Assert.Equal(new Element[] { copy2 }, loaded.ElementTable.GetMasterRefers(master.ID));
        }

        [Fact]
        public void PastedGraphRefersToItsOwnCopies()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var outside = doc.AddElement<DocNode>("outside");
            var target = doc.AddElement<DocNode>("target");
            var group = doc.AddElement<DocNode>("group");
            var a = group.AddChild<DocNode>();
            a.Name = "a";
            var b = group.AddChild<DocNode>();
            b.Name = "b";
            a.Params.SetElementRef("peer", b.ID);
            // b refers to an element outside the copied group, so the copy is expected to keep
            // that reference unchanged.
            b.Params.SetElementRef("outside", outside.ID);
            group.Params.SetElementRefArray("members", new[] { a.ID, b.ID });
            group.Params.SetString("label", "G");
            doc.EndTransaction();

            var clipboard = new XClipboard();
            clipboard.Items.Add(new XElementGraph(group));
            // The same serialization SetClipboard and GetClipboard pass through the system clipboard.
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, clipboard);
            stream.Position = 0;
            // The reading formatter is given XClipboard.ClipboardBinder before deserializing.
            var pasted = (XClipboard)new BinaryFormatter { Binder = new XClipboard.ClipboardBinder() }.Deserialize(stream);

            doc.BeginTransaction();
            // The pasted tree goes under target with fresh IDs. References among the copied
            // elements point to the copies, while references leaving the group keep their targets.
            var copy = pasted.Items.Single().CreateInstance(target, "copy");
            doc.EndTransaction();

            Assert.Same(target, copy.Parent);
            Assert.Equal("copy", copy.Name);
            Assert.Equal("G", copy.Params.GetString("label"));
            var a2 = copy.GetChild<DocNode>("a");
            var b2 = copy.GetChild<DocNode>("b");
            Assert.DoesNotContain(a2.ID, new[] { group.ID, a.ID, b.ID });
            Assert.Equal(b2.ID, a2.Params.GetElementRef("peer"));
            Assert.Equal(outside.ID, b2.Params.GetElementRef("outside"));
            Assert.Equal(new[] { a2.ID, b2.ID }, copy.Params.GetElementRefArray("members", null));
            // b2 is referred to by copy, through members, and by a2, through peer; both sides are
            // sorted by ID.
            Assert.Equal(new Element[] { copy, a2 }, b2.GetElementsReferThis<Element>().OrderBy(o_ => o_.ID));
            // outside now has two referrers: the original b and its copy b2.
            Assert.Equal(new Element[] { b, b2 }, outside.GetElementsReferThis<Element>().OrderBy(o_ => o_.ID));
            // The original keeps its own references.
            Assert.Equal(b.ID, a.Params.GetElementRef("peer"));
            Assert.Equal(new Element[] { group, a }, b.GetElementsReferThis<Element>().OrderBy(o_ => o_.ID));

            // Undoing the paste removes the copied tree, and the reverse lookup drops b2's
            // reference to outside.
            doc.Undo();
            Assert.Empty(target.Children);
            Assert.Equal(new Element[] { b }, outside.GetElementsReferThis<Element>());
        }

        [Fact]
        public void DeletingAReferredElementClearsReferencesAndDeletesChildren()
        {
            var doc = DocTypes.NewDocument();
            doc.BeginTransaction();
            var n = doc.AddElement<DocNode>("n");
            var m = doc.AddElement<DocNode>("m");
            var nChild = n.AddChild<DocNode>();
            var link = doc.AddElement<DocLink>("link");
            link.Params.SetElementRef("to", n.ID);
            link.Params.SetElementRefArray("via", new[] { n.ID, m.ID, nChild.ID });
            doc.EndTransaction();

            doc.BeginTransaction();
            // n's child nChild is deleted with it, as the disposal checks below show.
            n.Delete();
            doc.EndTransaction();

            Assert.True(n.IsDisposed);
            Assert.True(nChild.IsDisposed);
            Assert.Null(doc.GetElement<DocNode>(nChild.ID));
            Assert.Equal(new[] { "link", "m" }, doc.AllElements.Select(o_ => o_.Name).OrderBy(o_ => o_));
            Assert.Equal(0u, link.Params.GetElementRef("to"));
            // The single reference is reset to 0, while array entries for deleted elements are
            // removed, so only m's ID remains.
            Assert.Equal(new[] { m.ID }, link.Params.GetElementRefArray("via", null));

            // Undo restores both elements and puts the removed array entries back in their former
            // positions.
            doc.Undo();
            var n2 = doc.GetElement<DocNode>(n.ID);
            Assert.Equal(nChild.ID, n2.Children.Single().ID);
            Assert.Equal(n.ID, link.Params.GetElementRef("to"));
            Assert.Equal(new[] { n.ID, m.ID, nChild.ID }, link.Params.GetElementRefArray("via", null));
            Assert.Equal(new[] { link }, n2.GetElementsReferThisWithParam<DocLink>("to"));
        }
    }
}
