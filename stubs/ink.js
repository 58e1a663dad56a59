// The node half of the ink runtime replacement (stubs/Ink.cs): holds the stories in inkjs, inkle's ink
// runtime for JavaScript, and answers each request line [story, action, argument] with one JSON line.
const { Story } = require('inkjs');
const stories = [];
require('readline').createInterface({ input: process.stdin }).on('line', line => {
    const [id, action, argument] = JSON.parse(line);
    try {
        let text = null;
        if (action === 'load') stories[id] = new Story(argument);
        if (action === 'continue') text = stories[id].Continue();
        if (action === 'choose') stories[id].ChooseChoiceIndex(argument);
        const story = stories[id];
        const choices = story.currentChoices.map(choice => ({ index: choice.index, text: choice.text }));
        console.log(JSON.stringify({ text, canContinue: story.canContinue, tags: story.currentTags, choices }));
    } catch (error) {
        console.log(JSON.stringify({ error: error.message }));
    }
});
