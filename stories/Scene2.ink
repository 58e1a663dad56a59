Grey light finds the corner of my room.
On the desk, the polaroids from last summer. #showPolaroids
We were laughing in every one of them.
I put them back in the drawer. #hidePolaroids
I open the curtains and look outside. #lookOutside
I close my eyes against the cold glass. #closeEyes
When I open them, the street is waking up. #openEyes
I step back into my room. #comeBack
It starts to rain again. #rainSound
* [Call my sister]
    She picks up on the first ring.
* [Write it all down]
    I write down everything I felt tonight.
- I lie down on the floor and close my eyes. #closeEyesOnGround
For a while, there is only the rain. #postGame
I am still here. #endCredits
