It's three in the morning, and I still can't sleep.
Rain taps on the window like it wants to come in.
My phone lights up on the floor beside me. #displayPhoneLockScreen
No new messages. Just the time, staring back at me.
I turn it face down. #hidePhoneLockScreen
A minute later it's back in my hand.
* [Unlock it]
    I unlock it. Nobody is waiting for me in there.
* [Leave it]
    I try to leave it, but my thumb already knows the way.
- Strangers laugh in one video after another. #watchVideos
It's nearly five when I put the phone down. #putPhoneDown
I close my eyes. #closeEyes
Their voices still echo in the dark.
I open my eyes. The ceiling is still there. #openEyes
* [Open the curtains]
    I get up. #goodEnd
* [Stay on the floor]
    I stay here. #badEnd
