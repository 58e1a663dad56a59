// A replacement for inkle's ink runtime (Ink.Runtime), which no registry here serves: each Story hands its
// work to inkjs, inkle's ink runtime for JavaScript, that the node script stubs/ink.js holds.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace Ink.Runtime
{
    public class Choice
    {
        public int index { get; set; }
        public string text { get; set; }
    }

    public class Story
    {
        static Process node;
        static int stories;
        readonly int id = stories++;

        public bool canContinue { get; private set; }
        public List<string> currentTags { get; private set; }
        public List<Choice> currentChoices { get; private set; }

        public Story(string jsonString) => Ask("load", jsonString.TrimStart('\uFEFF'));

        public string Continue() => Ask("continue", null);

        public void ChooseChoiceIndex(int choiceIdx) => Ask("choose", choiceIdx);

        // Sends one request to the node script and takes the story's state from its answer.
        string Ask(string action, object argument)
        {
            if (node == null)
            {
                var root = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "package.json")))
                    root = Path.GetDirectoryName(root);
                node = Process.Start(new ProcessStartInfo("node", Path.Combine(root, "stubs", "ink.js"))
                    { RedirectStandardInput = true, RedirectStandardOutput = true });
            }
            node.StandardInput.WriteLine(JsonSerializer.Serialize(new object[] { id, action, argument }));
            var reply = JsonSerializer.Deserialize<Reply>(node.StandardOutput.ReadLine());
            if (reply.error != null)
                throw new Exception(reply.error);
            canContinue = reply.canContinue;
            currentTags = reply.tags;
            currentChoices = reply.choices;
            return reply.text;
        }

        record Reply(string text, bool canContinue, List<string> tags, List<Choice> choices, string error);
    }
}
