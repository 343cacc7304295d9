using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Xunit;

namespace SLAppTest1.Tests
{
    // One class, so that its tests, which share the app's static state, run one at a time.
    public class AppTests
    {
        /// <summary>
        /// The Application constructor sets the static Application.Current, which PerformClick
        /// reports handler exceptions to, so they reach this test's App.
        /// </summary>
        readonly App app = new App();
        readonly StackPanel panel;
        readonly RadTreeView tree;

        public AppTests()
        {
            app.RaiseStartup();
            panel = (StackPanel)((Page)app.RootVisual).Content;
            tree = panel.Children.OfType<RadTreeView>().Single();
        }

        static string[] Names(List<RadTreeViewItem> items)
        {
            return items.Select(item => ((TextBlock)item.Header).Text).ToArray();
        }

        void Click(string caption)
        {
            panel.Children.OfType<Button>().Single(button => (string)button.Content == caption).PerformClick();
        }

        [Fact]
        public void StartShowsTheSampleTree()
        {
            Assert.Equal(new[] { "TreeArea A", "TreeArea B" }, Names(tree.Items));
            Assert.Equal(new[] { "battery A-A", "battery A-B", "battery A-C" }, Names(tree.Items[0].Items));
            Assert.Equal(new[] { "battery B-A", "battery B-B", "battery B-C" }, Names(tree.Items[1].Items));
            // tree.Items[1].Items[1] is battery B-B, the second child of the second root.
            Assert.Equal(new[] { "well Diamond B-B", "well Heart B-B", "well Club B-B", "well Spade B-B" }, Names(tree.Items[1].Items[1].Items));
        }

        [Fact]
        public void ButtonsAddAndRemoveNodes()
        {
            Click("Add node to first root");
            // Items are read through tree.Items again after each click, since the tree makes its
            // items anew when a bound collection reports a change.
            Assert.Equal(new[] { "battery A-A", "battery A-B", "battery A-C", "new battery" }, Names(tree.Items[0].Items));
            Click("Dell node from first root");
            Click("Dell node from first root");
            Assert.Equal(new[] { "battery A-A", "battery A-B" }, Names(tree.Items[0].Items));
            Click("Add one node");
            Assert.Equal(new[] { "TreeArea A", "TreeArea B", "A new Node" }, Names(tree.Items));
            Click("Dell last node");
            Assert.Equal(new[] { "TreeArea A", "TreeArea B" }, Names(tree.Items));
        }

        [Fact]
        public void ButtonsDoNothingWhereThereIsNothingToChange()
        {
            // Two deletions remove both roots; after that the two first-root buttons and a third
            // deletion must leave the empty tree as it is.
            Click("Dell last node");
            Click("Dell last node");
            Click("Add node to first root");
            Click("Dell node from first root");
            Click("Dell last node");
            Assert.Empty(tree.Items);
            Click("Add one node");
            Click("Dell node from first root");
            Assert.Equal(new[] { "A new Node" }, Names(tree.Items));
            Assert.Empty(tree.Items[0].Items);
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePageEscaped()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Assert.True(app.RaiseUnhandledException(new Exception("say \"hi\" to C:\\temp\nnext")));
            // Runs anything queued through the dispatcher before the output is read.
            Deployment.Current.Dispatcher.ProcessQueue();
            Console.SetOut(console);
            // The message's double quotes become single quotes, its backslash is doubled and its
            // newline is written as \n, so the script stays on one line.
            Assert.Equal("throw new Error(\"Unhandled Error in Silverlight 2 Application say 'hi' to C:\\\\temp\\nnext\");" + Environment.NewLine, output.ToString());
        }
    }
}
