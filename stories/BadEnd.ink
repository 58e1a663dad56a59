The night doesn't end. It only gets quieter.
I close my eyes. #closeEyes
Every memory plays back wrong.
I open my eyes to the same four walls. #openEyes
The rain comes back, heavier now. #rainSound
* [Reach for the phone]
    The screen stays dark. Nobody is there.
* [Stay still]
    I stay still and count the drops.
- Somewhere in here, I got lost. #postGame
Maybe tomorrow I'll find the way back. #endCredits
