/*
 * Runs a memory game with six cards in three pairs. Tapping the on-screen button sets startGame,
 * and Update then runs PrepareGame once. PrepareGame shows the cards, hides the animals and deals
 * three different random sprite pairs to random positions, recording which card names pair up.
 * Each card calls MemoryResult with its name. flip1 and flip2 track how many cards are up in the
 * current turn, and NewFlipReady clears them once the animations end. When three pairs are found,
 * EndScene plays the stars and sounds, then loads MainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MemoryGame : MonoBehaviour {
    
    /// <summary>
    /// The instruction MemoryResult returns to the tapped card.
    /// </summary>
    private string whatToDo = "flip1stay";
    /// <summary>
    /// Stores each pair once, keyed by one card's name with the other card's name as the value.
    /// MemoryResult therefore searches both keys and values.
    /// </summary>
    private Dictionary<string, string> correspondingCards = new Dictionary<string, string>();
    /// <summary>
    /// Names of matched cards. Taps on these always get "wait".
    /// </summary>
    private List<string> cardsFound = new List<string>();
    /// <summary>
    /// Position indexes 0 to 5 not yet dealt. SelectSprite removes each one as it is used, so no
    /// position gets two sprites.
    /// </summary>
    private List<int> cardPositionsList = new List<int>();
    
    public Texture2D gameButton;
    public GUISkin customSkin;
    public GameObject stars;   
	public GameObject starsStart;
    public GameObject loading;

    private bool startGame = false;
    private bool gameStarted = false;
    private bool startEnd = false;
    /// <summary>
    /// Counts matched pairs; reaching 3 starts EndScene.
    /// </summary>
    private int coupleCardsFound = 0; 
	

    /// <summary>
    /// flip1 is set by the first card of a turn and flip2 by the second. Both stay set until
    /// NewFlipReady clears them.
    /// </summary>
    private bool flip1 = false;
    private bool flip2 = false;
    private string cardposition1;
    /// <summary>
    /// The name of the card that pairs with the first card flipped in the current turn.
    /// </summary>
    private string correspondingCardPosition;
    private GameObject card;

    public GameObject[] CardsPositions;
    /// <summary>
    /// Sprites are laid out in pairs, so pair k is at indexes 2k and 2k+1, giving Length / 2 pairs
    /// to choose from.
    /// </summary>
    public Sprite[] CardsCouple;

    private int firstCouple;
    private int secondCouple;
    private int thirdCouple;

    public GameObject[] AnimalsToDeactivate;
	
	// Use this for initialization
    void Start()
	{
        cardPositionsList.Add(0);
        cardPositionsList.Add(1);
        cardPositionsList.Add(2);
        cardPositionsList.Add(3);
        cardPositionsList.Add(4);
        cardPositionsList.Add(5);
	}
	
	// Update is called once per frame
    void Update()
	{
		// gameStarted keeps PrepareGame from running again if the start button is pressed a second
		// time.
		if(startGame && !gameStarted)
        {
            gameStarted = true;
            startGame = false;
            PrepareGame();
			starsStart.SetActive(true);
			starsStart.GetComponent<AudioSource>().Play();
			StartCoroutine(Hide());
        }

        // startEnd ensures EndScene starts only once, even though this check runs every frame.
        if(gameStarted && !startEnd && coupleCardsFound==3)
        {
            startEnd = true;
            StartCoroutine(EndScene());
        }
	}

    void PrepareGame()
    {
        foreach (GameObject card in CardsPositions)
        {
            card.SetActive(true);
        }

        foreach (GameObject animal in AnimalsToDeactivate)
        {
            animal.SetActive(false);
        }

        SelectSprite();
    }

    void SelectSprite()
    {
        // Picks three distinct pair indexes by retrying until they differ. CardsCouple must hold
        // at least six sprites (three pairs), or the loops cannot finish.
        firstCouple = Random.Range(0, CardsCouple.Length/2);
        do
        {
            secondCouple = Random.Range(0, CardsCouple.Length/2);
        }
        while (secondCouple == firstCouple);

        do
        {
            thirdCouple = Random.Range(0, CardsCouple.Length / 2);
        }
        while (thirdCouple == secondCouple || thirdCouple == firstCouple);
       
        
        
        // For example, with the list at [0..5], rand1 = 2 gives position 2 the first sprite and
        // the name "3", leaving [0,1,3,4,5]. If rand2 = 0, position 0 gets the partner and the
        // name "1", and the dictionary gains "3" → "1".
        int rand1 = Random.Range(0, cardPositionsList.Count);
        // The face sprite goes on the second SpriteRenderer found in the card, counting inactive
        // ones.
        CardsPositions[cardPositionsList[rand1]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[firstCouple*2];
        // Card names are the position index plus 1, so the card objects in CardsPositions must be
        // named "1" to "6" in array order.
        int cardName1 = cardPositionsList[rand1] + 1;
        cardPositionsList.RemoveAt(rand1);        
        int rand2 = Random.Range(0, cardPositionsList.Count);
        CardsPositions[cardPositionsList[rand2]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[firstCouple * 2 + 1];
        int cardName2 = cardPositionsList[rand2] + 1;
        cardPositionsList.RemoveAt(rand2);        
        correspondingCards.Add(cardName1.ToString(), cardName2.ToString());


        int rand3 = Random.Range(0, cardPositionsList.Count);
        CardsPositions[cardPositionsList[rand3]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[secondCouple*2];
        int cardName3 = cardPositionsList[rand3] + 1;
        cardPositionsList.RemoveAt(rand3);
        int rand4 = Random.Range(0, cardPositionsList.Count);
        CardsPositions[cardPositionsList[rand4]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[secondCouple * 2 + 1];
        int cardName4 = cardPositionsList[rand4] + 1;
        cardPositionsList.RemoveAt(rand4);
        correspondingCards.Add(cardName3.ToString(), cardName4.ToString());

        int rand5 = Random.Range(0, cardPositionsList.Count);    
        CardsPositions[cardPositionsList[rand5]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[thirdCouple*2];       
        int cardName5 = cardPositionsList[rand5] + 1;
        cardPositionsList.RemoveAt(rand5);
        int rand6 = Random.Range(0, cardPositionsList.Count);
        CardsPositions[cardPositionsList[rand6]].GetComponentsInChildren<SpriteRenderer>(true)[1].sprite = CardsCouple[thirdCouple * 2 + 1];       
        int cardName6 = cardPositionsList[rand6] + 1;
        cardPositionsList.RemoveAt(rand6);
        correspondingCards.Add(cardName5.ToString(), cardName6.ToString());        
    }

    /// <summary>
    /// Decides how the tapped card should animate and updates the turn state. Returns "wait",
    /// "flip1stay", "flip2stayBack" or "flip2stay".
    /// </summary>
    public string MemoryResult(string cardposition)
    {  
        if (cardsFound.Contains(cardposition))
            return "wait";
        if(!flip1 && !flip2)
        {   
            flip1 = true;
            whatToDo = "flip1stay";
            cardposition1 = cardposition;
            // Finds the partner of the first card, whichever side of the pair that card was stored
            // on.
            foreach(KeyValuePair<string, string> pair in correspondingCards)
            {
                if ( cardposition == pair.Key )
                {
                    correspondingCardPosition = pair.Value;                    
                    break;                    
                }                
                else if ( cardposition == pair.Value )
                {
                    correspondingCardPosition = pair.Key;                    
                    break;
                }                
            }            
        } 
        else if(flip1 && !flip2)       
        {
            flip2 = true;
            // On a mismatch, the first card is turned back through FlipBack, and new turns are
            // blocked for 6 s, until both cards are face down again.
            if ( cardposition != correspondingCardPosition )
            {   
                whatToDo = "flip2stayBack";
                // Finds the first card by name, so each card name must be unique in the scene.
                card = GameObject.Find (cardposition1);
				MemoryCardControl memorycardcontrol = card.GetComponent<MemoryCardControl>();
				memorycardcontrol.FlipBack ();
                StartCoroutine(NewFlipReady(6f));
            }

            // On a match, a sound plays and both names are recorded so the cards stay face up, and
            // new turns are blocked for 3 s.
            if ( cardposition == correspondingCardPosition )
            {   
                whatToDo = "flip2stay";
                GetComponent<AudioSource>().Play();
                coupleCardsFound +=1;
                cardsFound.Add(cardposition1);
                cardsFound.Add(cardposition);
                StartCoroutine(NewFlipReady(3f));
            }
        }
        else if(flip1 && flip2)
        {
            whatToDo = "wait";
        } 

        return whatToDo;
    }


    IEnumerator NewFlipReady(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        flip1 = false;
        flip2 = false;
    }

    /// <summary>
    /// After 3 s the stars and sounds play, and 6 s later the loading screen is enabled and
    /// MainMenu loads.
    /// </summary>
    IEnumerator EndScene()
    {
        yield return new WaitForSeconds(3f);
        stars.SetActive(true);
        stars.GetComponent<AudioSource>().Play();
        loading.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(6f);
        LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
        loadingScreen.enabled = true;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Removes the start effect 3 s after the game begins.
    /// </summary>
    IEnumerator Hide()
    {
        yield return new WaitForSeconds(3f);
        starsStart.SetActive(false);
    }

    void OnGUI()
    {
        GUI.skin = customSkin;

        // The start button shows only once 5 s have passed since the level loaded. It is 0.13
        // heights square, placed near the horizontal centre just above the bottom edge.
        if(Time.timeSinceLevelLoad>5f)
            if(GUI.Button(new Rect(Screen.width*0.5f - 0.06f*Screen.height, 0.86f*Screen.height, 0.13f*Screen.height, 0.13f*Screen.height), gameButton))
            {
                startGame = true;
            }
    }
}
