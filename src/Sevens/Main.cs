/*
 * Runs a four-seat game of Sevens in Unity, with a human in seat 0 and three animated computer
 * players in seats 1 to 3. Update drives a state machine held in the float state: -1 waits for the
 * start button, 0 deals the shuffled deck, 1 picks the next seat and sets up its turn, 2 waits out
 * a delay and decides a play or pass, 3 slides the played card onto the table, 4 scores and saves,
 * and 5 idles. Cards are numbered 0..51, with rank index CardNum = no/4 and suit CardType = no%4.
 * Hands live in myCardNo as four blocks of 13 slots, with 99 marking an empty slot, and baCardNo
 * marks table cells indexed 13*suit+rank. initGame must run before state is set to 0, and the pass
 * and start buttons reach the state machine through onButtonClick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Sevens 
{
    public class Main : MonoBehaviour
    {
	private float cardSpacing =1.05f;
	private float cardSpacing2 = 0.3f;
	private float cardSpacing3 = 0.7f;
	/// <summary>
	/// Cards per hand and also the length of each suit row on the table, so index formulas such as
	/// 13*seat+slot and 13*suit+rank depend on it.
	/// </summary>
	private int deliverMax = 13;
	/// <summary>
	/// Height step between stacked cards, used for the deck pile and for cards landing in a hand.
	/// </summary>
	private float cardAtumi =0.02f;
	private int playerMax = 4;
	/// <summary>
	/// One GameObject per card number 0..51, indexed by card number rather than by position.
	/// </summary>
	private GameObject[] card;
	/// <summary>
	/// Slot markers, 13 per seat at index 13*seat+slot, parallel to myCardNo.
	/// </summary>
	private GameObject[] myCard;
	private GameObject yama; 
	/// <summary>
	/// Table slot markers at index 13*suit+rank, parallel to baCardNo.
	/// </summary>
	private GameObject[] baCard;
	private GameObject[] Text;
	private GameObject Cards;
	/// <summary>
	/// Shared between states. While dealing, it is the hand slot being filled in each seat; in
	/// states 2 and 3 it is the myCardNo slot of the card being played, or sevensAI's negative pass
	/// code.
	/// </summary>
	private int no;
	/// <summary>
	/// Shuffled deal order; dealing takes cardNo[yamaTop] and counts yamaTop down from 51 to below
	/// 0.
	/// </summary>
	private int[] cardNo;
	private int[] myCardNo;
	private int[] myCardSelectedNo;
	private int yamaTop;
	/// <summary>
	/// Current seat. It can briefly equal playerMax after an increment, and states 0 and 1 wrap it
	/// back to 0 on their next frame.
	/// </summary>
	private int playerNo;
	private float timer;
	private float thinkingTime = 2f;
	private float speed=4f;
	private float speed2 = 1.5f;
	/// <summary>
	/// 1 when a table cell holds its card, else 0. Cells 6, 19, 32 and 45 are the rank-index-6 card
	/// of each suit, and the opening phase lasts until all four are set.
	/// </summary>
	private int[] baCardNo;
	/// <summary>
	/// Passes per seat; reaching 4 means the seat has thrown out its hand.
	/// </summary>
	private int[] pass;
	/// <summary>
	/// Seats that emptied their hand fill rank from the front via finCount, while seats that threw
	/// out fill it from the back via endCount.
	/// </summary>
	private int finCount;
	private int endCount;
	private string[] playerName;
	/// <summary>
	/// Counts how many times seat order wraps in state 1; sevensAI's strategic passes require a
	/// minimum turn.
	/// </summary>
	private int turn;
	private float topPos=4f;
	private float BottomPos=-3.6f;
	private float leftPos=-5f;
	private float RightPos =4.4f;
	private float myCardHeight;
	private float state=-1;
	/// <summary>
	/// Animators and Player components 1, 2 and 3 belong to seats 1, 2 and 3; seat 0 has none.
	/// </summary>
	private Animator anime1;
	private Animator anime2;
	private Animator anime3;
	private Player ch1;
	private Player ch2;
	private Player ch3;
	private float playerDistance = 3.2f;
	public AudioClip seClip1;
	public AudioClip seClip2;
	public AudioClip seClip3;
	public AudioClip seClip4;
	public AudioClip seClip5;
	private GameObject _canvas;
	/// <summary>
	/// Seat that placed the suit-2 card of rank index 6 during the opening; main play starts there.
	/// It is -1 until found.
	/// </summary>
	private int firstPlayerNo;
	private bool English = true;
	private int[] rank;
	/// <summary>
	/// Running totals per seat, loaded from and saved to PlayerPrefs.
	/// </summary>
	private int[] point;
	private GameObject _camera;
			
            // Use this for initialization
            void Start()
            {
	      if (Application.systemLanguage == SystemLanguage.Japanese) {
		  English = false;
	      }
	      else
		  English = true;
	     _camera = GameObject.Find("Main Camera");
	      _canvas = GameObject.Find("Canvas");
	      anime1 = GameObject.Find("unitychan").GetComponent<Animator>();
	      anime2 = GameObject.Find("halfup_sailor").GetComponent<Animator>();
	      anime3 = GameObject.Find("Alicia_solid").GetComponent<Animator>();
	      ch1 = GameObject.Find("unitychan").GetComponent<Player>();
	      ch2 = GameObject.Find("halfup_sailor").GetComponent<Player>();
	      ch3 = GameObject.Find("Alicia_solid").GetComponent<Player>();
	      Cards = GameObject.Find("Cards");
	      pass = new int[playerMax];
	      cardNo = new int[52];
	      baCardNo = new int[52];
	      rank = new int[playerMax];
	      point = new int[playerMax];
	      // PlayerPrefs.GetInt returns 0 for a missing key, so the first run starts every seat at
	      // zero.
	      point[0] = PlayerPrefs.GetInt("player0");
	      point[1] = PlayerPrefs.GetInt("player1");
	      point[2] = PlayerPrefs.GetInt("player2");
	      point[3] = PlayerPrefs.GetInt("player3");
	      card = new GameObject[53];
	      GameObject cardPrefab = (GameObject)Resources.Load("Card");
	      // Together these two loops create all 52 cards, parked at y=1000 until initGame stacks
	      // them; each texture name uses card number + 1.
	      for (int i = 0; i <= deliverMax-1-4; i++)
	      {
		  var pos = new Vector3(0, 1000, 0);
		  card[i] = Instantiate(cardPrefab, pos, Quaternion.Euler(0, 0, 0), Cards.transform);
		  card[i].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture2D>("trump2/trumpCards2_" + (i+1));
		  card[i].name ="card "+i;
	      }
	      for (int i = deliverMax-4; i <= deliverMax*playerMax-1; i++)
	      {
		  var pos = new Vector3(0, 1000, 0);
		  card[i] = Instantiate(cardPrefab, pos, Quaternion.Euler(0, 0, 0), Cards.transform);
		  card[i].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture2D>("trump2/trumpCards2_" + (i+1));
		  card[i].name ="card "+i;
	      }
	      myCard = new GameObject[deliverMax * playerMax+1];
	      myCardNo = new int[52];
	      myCardSelectedNo = new int[52];
	      GameObject cardPosPrefab = (GameObject)Resources.Load("CardPos");
	      // Seat 0's slots are children of the camera, laid out in a row; seats 1 to 3 are
	      // children of Cards.
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(-2.5f+leftPos + (i + 1) * cardSpacing, 1f, -2f+BottomPos);
		  myCard[i] = Instantiate(cardPosPrefab, pos, Quaternion.Euler(20, 0, 0), _camera.transform);
		  myCard[i].name="myCard "+i;
	      }
	      // Seat 1's slots form a column on the left, each stepped by cardSpacing2 and raised 0.02
	      // so later cards overlap earlier ones.
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(leftPos+1, 1+BottomPos + i * cardSpacing2, -4+myCardHeight+i*0.02f);
		  myCard[(i + deliverMax)] = Instantiate(cardPosPrefab, pos, Quaternion.Euler(0, 0, 90), Cards.transform);
		  myCard[i + deliverMax].name="myCard "+ (i + deliverMax);
	      }
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(RightPos-2.5f-(i + 1) * cardSpacing2, -4+myCardHeight, -3.5f);
		  myCard[i + deliverMax * 2] = Instantiate(cardPosPrefab, pos, Quaternion.Euler(0, 180, 180), Cards.transform);
		  // Seat 2's slots are named from 39 and seat 3's from 26, so all 52 slot names differ.
		  // selectCard matches clicks against seat 0's names "myCard 0".."myCard 12".
		  myCard[i + deliverMax * 2].name="myCard "+(i + deliverMax*3);
	      }
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(RightPos-1, 1+BottomPos + i * cardSpacing2, -4+myCardHeight+i*0.02f);
		  myCard[i + deliverMax * 3] = Instantiate(cardPosPrefab, pos, Quaternion.Euler(0, 0, -90), Cards.transform);
		  myCard[i + deliverMax * 3].name="myCard "+(i + deliverMax*2);
	      }
	      baCard = new GameObject[deliverMax * playerMax + 1];
	      GameObject baCardPosPrefab = (GameObject)Resources.Load("baCardPos");
	      // Four table rows, one per suit, each with 13 columns by rank index. All are camera
	      // children, and row depth is set by the topPos offset.
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(leftPos + i * cardSpacing3, -2f+myCardHeight+i*0.05f, topPos-3.4f);
		  baCard[i] = Instantiate(baCardPosPrefab, pos, Quaternion.Euler(0,0,0), _camera.transform);
		  baCard[i].name="baCard "+i;
	      }
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(leftPos + i * cardSpacing3, -2f+myCardHeight+i*0.05f, topPos-5f);
		  baCard[i + deliverMax] = Instantiate(baCardPosPrefab, pos, Quaternion.Euler(0,0,0), _camera.transform);
		  baCard[i+deliverMax].name="baCard "+i+13;
	      }
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(leftPos + i * cardSpacing3, -2f+myCardHeight+i*0.05f, topPos-6.6f);
		  baCard[i + deliverMax * 2] = Instantiate(baCardPosPrefab, pos, Quaternion.Euler(0,0,0), _camera.transform);
		  baCard[i + deliverMax * 2].name="baCard "+i+26;
	      }
	      for (int i = 0; i <= deliverMax-1; i++)
	      {
		  var pos = new Vector3(leftPos + i * cardSpacing3, -2f+myCardHeight+i*0.05f, topPos-8.2f);
		  baCard[i + deliverMax * 3] = Instantiate(baCardPosPrefab, pos, Quaternion.Euler(0,0,0), _camera.transform);
		  baCard[i + deliverMax * 3].name="baCard "+i+39;
	      }
	      yama = GameObject.Find("Yama");
	      Text = new GameObject[playerMax];
	      GameObject textPrefab = (GameObject)Resources.Load("Text");
	      // Message objects start off to the side with empty text; Update scrolls only the
	      // non-empty ones.
	      for (int i = 0; i <= playerMax-1; i++)
	      {
		  var pos = new Vector3(-10, 0, 1.37f);
		  Text[i] = Instantiate(textPrefab, pos, Quaternion.Euler(90,0,0), _camera.transform);
     		  Text[i].GetComponent<TextMesh>().text = string.Empty;
	      }
	      playerName = new string[playerMax];
	      if (!English) {
		  playerName[0] = "あなた";
		  playerName[1] = "Unityちゃん";
		  playerName[2] = "モブ子";
		  playerName[3] = "Alicia";
	      }
	      else {
		  playerName[0] = "You";
		  playerName[1] = "Unity-chan";
		  playerName[2] = "Mobco";
		  playerName[3] = "Alicia"; 
	      }
	      GameObject nameObject;   
	      nameObject = GameObject.Find("Canvas/PassButton");
	      Button btn = nameObject.GetComponent<Button>();
	      // Button codes: 1 passes, 2 starts a new game, 3 quits. Every result or start panel in
	      // both languages gets a Start and an End button.
	      btn.onClick.AddListener(() => onButtonClick(1));  
	      nameObject = GameObject.Find("Canvas/Panel/Start");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(2));  
	      nameObject = GameObject.Find("Canvas/Panel/End");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(3));  
	      nameObject = GameObject.Find("Canvas/Panel2/Start");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(2));   
	      nameObject = GameObject.Find("Canvas/Panel2/End");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(3));   
	      nameObject = GameObject.Find("Canvas/PanelE/Start");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(2));  
	      nameObject = GameObject.Find("Canvas/PanelE/End");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(3));  
	      nameObject = GameObject.Find("Canvas/Panel2E/Start");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(2));   
	      nameObject = GameObject.Find("Canvas/Panel2E/End");
	      btn = nameObject.GetComponent<Button>();
	      btn.onClick.AddListener(() => onButtonClick(3));   
	      // initGame leaves state at -1, so nothing moves until the shown start panel's Start
	      // button sets state 0.
	      SetActive("Panel",false);
	      SetActive("PanelE",false);
	      SetActive("Panel2",false);
	      SetActive("Panel2E",false);
	      initGame();
	      if (English) 
		  SetActive("Panel2E",true);
	      else 
		  SetActive("Panel2",true);
	      if (English) {
		  GameObject.Find("Canvas/Text0").GetComponent<Text>().fontSize = 24;
		  GameObject.Find("Canvas/Text1").GetComponent<Text>().fontSize = 24;
		  GameObject.Find("Canvas/Text2").GetComponent<Text>().fontSize = 24;
		  GameObject.Find("Canvas/Text3").GetComponent<Text>().fontSize = 24;
	      }
	      Input.gyro.enabled=true;
            }

            // Update is called once per frame
            void Update()
	    {
	      // Runs before the idle check so table cards and seat 0's hand keep following their
	      // camera-parented slots in every state except 0 and 3.
	      Refresh2();
	      if (state == -1)
		  return;
	      // Each message slides left at speed units per second until x reaches -25; setMessage
	      // puts it back at x=8.
	      for (int i = 0; i <= playerMax-1; i++)
	      {
		  if (Text[i].GetComponent<TextMesh>().text != string.Empty)
		      if (Text[i].transform.position.x > -25)
			  Text[i].transform.position -= speed * Vector3.right * Time.deltaTime;
	      }
	      // Hides all four turn markers, then shows the current seat's. When playerNo equals
	      // playerMax, none is shown.
	      GameObject c;
	      c = GameObject.Find("Active0");
	      c.GetComponent<Renderer>().enabled=false;
	      c = GameObject.Find("Active1");
	      c.GetComponent<Renderer>().enabled=false;
	      c = GameObject.Find("Active2");
	      c.GetComponent<Renderer>().enabled=false;
	      c = GameObject.Find("Active3");
	      c.GetComponent<Renderer>().enabled=false;
	      if (playerNo == 0) {
		  c = GameObject.Find("Active0");   
		  c.GetComponent<Renderer>().enabled=true;
	      }
	      if (playerNo == 1) {
		  c = GameObject.Find("Active1");   
		  c.GetComponent<Renderer>().enabled=true;
	      }
	      if (playerNo == 2) {
		  c = GameObject.Find("Active2");   
		  c.GetComponent<Renderer>().enabled=true;
	      }
	      if (playerNo == 3) {
		  c = GameObject.Find("Active3");   
		  c.GetComponent<Renderer>().enabled=true;
	      }
	      // ゲーム開始カード配り
	      if (state == 0) {
		  // Once all 52 cards are dealt (13 per seat), a random seat begins the opening phase, in
		  // which the 7s are placed.
		  if (yamaTop < 0){
		      state = 1;
		      playerNo = Random.Range(0, playerMax);
		      return;
		  }
		  // Each pass deals one card to seats 0..3 into slot no, then wraps and moves to the next
		  // slot, giving 13 rounds.
		  if (playerNo  >= playerMax) {
		      playerNo = 0;
		      no++;
		      return;
		  }
		  // The receiving computer seat turns to look at the incoming card, with the look weight
		  // ramping up and capped at 0.6.
		  if (playerNo == 1) {
		      ch1.weight += Time.deltaTime*speed2;
		      if (ch1.weight >= 0.6f) {
			  ch1.weight = 0.6f;
		      }
		      ch1.LookTarget = card[cardNo[yamaTop]];
		  }
		  if (playerNo == 2) {
		      ch2.weight += Time.deltaTime*speed2;
		      if (ch2.weight >= 0.6f) {
			  ch2.weight = 0.6f;
		      }
		      ch2.LookTarget = card[cardNo[yamaTop]];
		  }
		  if (playerNo == 3) {
		      ch3.weight += Time.deltaTime*speed2;
		      if (ch3.weight >= 0.6f) {
			  ch3.weight = 0.6f;
		      }
		      ch3.LookTarget = card[cardNo[yamaTop]];
		  }
		  // Each frame the card moves a fraction deltaTime*12 of the remaining way toward its
		  // slot, with the target raised no*cardAtumi so later cards sit higher.
		  card[cardNo[yamaTop]].transform.rotation = Quaternion.Slerp(card[cardNo[yamaTop]].transform.rotation, myCard[deliverMax * playerNo + no].transform.rotation, Time.deltaTime*speed*3);
		  card[cardNo[yamaTop]].transform.position = Vector3.Slerp(card[cardNo[yamaTop]].transform.position, myCard[deliverMax * playerNo + no].transform.position+Vector3.up*no* cardAtumi, Time.deltaTime*speed*3);
		  // Within 0.3 the card snaps into place and is recorded. Refresh then sorts the hand;
		  // empty slots (99) sort to the end, so slots 0..no are filled and slot no+1 is free for
		  // the next round.
		  if (Vector3.Distance(card[cardNo[yamaTop]].transform.position, myCard[deliverMax * playerNo + no].transform.position+Vector3.up*no*cardAtumi) < 0.3f) {
		      card[cardNo[yamaTop]].transform.rotation = myCard[deliverMax * playerNo + no].transform.rotation;
		      card[cardNo[yamaTop]].transform.position = myCard[deliverMax * playerNo + no].transform.position+Vector3.up*no*cardAtumi;
		      myCardNo[deliverMax * playerNo + no] = cardNo[yamaTop];
		      playerNo = playerNo + 1;
		      yamaTop--;
		      Refresh();
		      GetComponent<AudioSource>().PlayOneShot(seClip2);
		      dispInfo();
		  }
	      }
	      if (state == 1) {
		  if (playerNo >= playerMax) {
		      playerNo = 0;
		      turn++;
		  }
		  dispInfo();
		  // Every seat has either emptied its hand or thrown out.
		  if (finCount + endCount >= playerMax) {
		      state = 4;
		      return;
		  }
		  // Three players out: the next player still holding cards is last and takes rank 3.
		  if (finCount >= 3 && zanCard(playerNo) != 0) {
		      GetComponent<AudioSource>().PlayOneShot(seClip4);
		      if (playerNo == 1) {
			  anime1.SetBool("Lose",true); 
		      }
		      if (playerNo == 2) {
			  anime2.SetBool("Lose",true);    
		      }
		      if (playerNo == 3) {
			  anime3.SetBool("Lose",true);    
		      }
		      // rank[3] is free here: finCount of 3 with fewer than 4 seats done means endCount is
		      // 0.
		      rank[3] = playerNo;
		      state = 4;
		      return;
		  }
		  // Seats with no cards, or with 4 passes, are skipped by advancing; the next frame wraps
		  // playerNo if needed.
		  if (zanCard(playerNo) == 0) {
		      playerNo = playerNo + 1;
		      return;
		  }
		  if (pass[playerNo] >= 4) {
		      playerNo = playerNo + 1;
		      return;
		  }
		  // Only in main play with at least two seats still in is a delay set: 1.5 s if nothing is
		  // playable, otherwise 1.5 to 3.5 s for computer seats. The human with nothing playable
		  // goes straight to state 2. In the opening, timer keeps whatever value it had, 0 after
		  // initGame or after counting down.
		  if (baCardNo[6] == 1 && baCardNo[19] == 1 && baCardNo[32] == 1 && baCardNo[45] == 1 && finCount+endCount <= 2 ) {
		      if (ableCardCount() == 0) {
			  // 出せるカードがなければ考える
			  if (playerNo == 0) {
			      state = 2;
			      return;
			  }
			  else 	// 他プレイヤー
			      timer = 1.5f;
		      }
		      else if (playerNo != 0) 
			  timer = Random.Range(1.5f, 3.5f);
		  }
		  // Weights reset here and state 2 ramps them to 0.9. The acting computer seat looks at
		  // the middle of its remaining hand; for example, seat 2 with 7 cards looks at
		  // myCard[26+3]. The other seats look at that seat's Cube.
		  ch1.weight = 0;
		  ch2.weight = 0;
		  ch3.weight = 0;
		  if (playerNo == 0) {
		      ch1.LookTarget = GameObject.Find("Cube");
		      ch2.LookTarget = GameObject.Find("Cube");
		      ch3.LookTarget = GameObject.Find("Cube");
		  }
		  if (playerNo == 1)
		  {
		      ch1.LookTarget = myCard[deliverMax * playerNo + zanCard(playerNo)/2];
		      ch2.LookTarget = GameObject.Find("Cube1");
		      ch3.LookTarget = GameObject.Find("Cube1");
		  }
		  if (playerNo == 2)
		  {
		      ch1.LookTarget = GameObject.Find("Cube2");
		      ch2.LookTarget = myCard[deliverMax * playerNo + zanCard(playerNo)/2];
		      ch3.LookTarget = GameObject.Find("Cube2");
		  }
		  if (playerNo == 3)
		  {
		      ch1.LookTarget = GameObject.Find("Cube3");
		      ch2.LookTarget = GameObject.Find("Cube3");
		      ch3.LookTarget = myCard[deliverMax * playerNo + zanCard(playerNo)/2];
		  }
		  state = 2; 
		  return;
	      }
	      // ディレィ
	      if (state == 2) {
		  ch1.weight += Time.deltaTime*speed2;
		  if (ch1.weight >= 0.9f) {
		      ch1.weight = 0.9f;
		  }
		  ch2.weight += Time.deltaTime*speed2;
		  if (ch2.weight >= 0.9f) {
		      ch2.weight = 0.9f;
		  }
		  ch3.weight += Time.deltaTime*speed2;
		  if (ch3.weight >= 0.9f) {
		      ch3.weight = 0.9f;
		  }
		  if (timer > 0) {
		      timer = timer - Time.deltaTime;
		      return;
		  }
		  // sevensAI runs for every seat, the human included, because the opening places 7s
		  // automatically for everyone.
		  no = sevensAI();
		  // Opening phase. sevensAI returns a 7's slot first whenever the hand holds one, so each
		  // visit places at most one 7, and any other result means the seat has none left and is
		  // skipped.
		  if (baCardNo[6] != 1 || baCardNo[19] != 1 || baCardNo[32] != 1 || baCardNo[45] != 1) {
		      if (no >= 0 && CardNum(myCardNo[no]) == 6) {
			  if (CardType(myCardNo[no]) == 2) {
			      if (English) 
				  setMessage(playerNo, playerName[playerNo] + " first.");
			      else
				  setMessage(playerNo, playerName[playerNo] + "からスタート");
			      firstPlayerNo = playerNo;
			  }
			  state = 3;
			  GetComponent<AudioSource>().PlayOneShot(seClip1);
		      }
		      else {
			  playerNo++;
			  state = 1;
		      }
		      return;
		  }
		  // In main play the human's move comes from selectCard, polled every frame while in state
		  // 2; passing goes through the pass button.
		  if (playerNo == 0) {
		      selectCard();
		      return;
		  }
		  // -1 means nothing is playable, and -2 means the seat chose to pass although it could
		  // play; both count toward the four-pass limit.
		  if (no < 0) {
		      GetComponent<AudioSource>().PlayOneShot(seClip5);
		      pass[playerNo]++;
		      if (no == -1) {
			  if (English) 
			      setMessage(playerNo, playerName[playerNo] + " " + pass[playerNo] + "passed");
			  else
			      setMessage(playerNo, playerName[playerNo] + "がパス" + pass[playerNo]);
		      }
		      else {
			  if (English) 
			      setMessage(playerNo, playerName[playerNo] + " did a demon pass" + pass[playerNo] + "!");
			  else
			      setMessage(playerNo, playerName[playerNo] + "が鬼のパス" + pass[playerNo]);
		      }
		      // On the fourth pass the seat throws out. It is ranked from the bottom, with the
		      // first to throw out taking rank[3] and the next rank[2], and Nagedashi moves its
		      // remaining cards straight to the table.
		      if (pass[playerNo] >= 4) {
			  GetComponent<AudioSource>().PlayOneShot(seClip4);
			  if (English) 
			      setMessage(playerNo, playerName[playerNo] + " threw out.");
			  else
			      setMessage(playerNo, playerName[playerNo] + "が投げ出し");
			  rank[3 - endCount] = playerNo;
			  endCount++;
			  Nagedashi();
			  if (playerNo == 1) {
			      anime1.SetBool("Lose",true); 
			  }
			  if (playerNo == 2) {
			      anime2.SetBool("Lose",true); 
			  }
			  if (playerNo == 3) {
			      anime3.SetBool("Lose",true); 
			  }
		      }
		      playerNo++;
		      state = 1;
		      return;
		  }
		  if (English) 
		      setMessage(playerNo, playerName[playerNo] + " " + CardName(myCardNo[no]));
		  else
		      setMessage(playerNo, playerName[playerNo] + "が" + CardName(myCardNo[no]));
		  GetComponent<AudioSource>().PlayOneShot(seClip1);	
		  // zanCard still counts the card being played, since it is removed in state 3, so 1 means
		  // this play empties the hand.
		  if (zanCard(playerNo) == 1) {
		      // アガリ 
		      GetComponent<AudioSource>().PlayOneShot(seClip3);	
		      rank[finCount] = playerNo;
		      finCount++;
		      if (English) 
			  setMessage(playerNo, playerName[playerNo] + " " + EnglishRank(finCount));
		      else
			  setMessage(playerNo, playerName[playerNo] + "が" + finCount + "位");
		      if (playerNo == 1) {
			  anime1.SetBool("Win",true); 
		      }
		      if (playerNo == 2) {
			  anime2.SetBool("Win",true); 
		      }
		      if (playerNo == 3) {
			  anime3.SetBool("Win",true); 
		      }
		  }
		  state = 3;
		  return;
	      }
	      if (state == 3) {
		  // Table cell for the played card: 13*suit + rank index.
		  int no2 = deliverMax * CardType(myCardNo[no])+ CardNum(myCardNo[no]);
		  card[myCardNo[no]].transform.position = Vector3.Slerp(card[myCardNo[no]].transform.position, baCard[no2].transform.position, Time.deltaTime*speed*1);
		  card[myCardNo[no]].transform.rotation = Quaternion.Slerp(card[myCardNo[no]].transform.rotation, baCard[no2].transform.rotation, Time.deltaTime*speed*1);
		  // The card moves at a slower factor of deltaTime*4 and snaps once within 0.5.
		  if (Vector3.Distance(card[myCardNo[no]].transform.position, baCard[no2].transform.position) < 0.5f) {
		      card[myCardNo[no]].transform.rotation = baCard[no2].transform.rotation;
		      card[myCardNo[no]].transform.position = baCard[no2].transform.position;
		      // During the opening, once this card completes all four 7s, control jumps to
		      // firstPlayerNo without advancing, so that seat makes the first main-play move.
		      if ((baCardNo[6] != 1||baCardNo[19] != 1||baCardNo[32] != 1||baCardNo[45] != 1 )) {
			  baCardNo[no2] = 1;
			  // スタート時の最後の切り場をセット戻す
			  if (baCardNo[6] == 1 && baCardNo[19] == 1 && baCardNo[32] == 1 && baCardNo[45] == 1 ) {
			      playerNo = firstPlayerNo;
			      state = 1;
			      myCardNo[no] = 99;
			      Refresh();
			      return;
			  }
		      }
		      baCardNo[no2] = 1;
		      myCardNo[no] = 99;
		      Refresh();
		      if (playerNo >= 1) {
			  // 250 of 1000 gives a 25% chance of a reaction, then an even split between Act1 and
			  // Act2.
			  if (Random.Range(0, 1000) < 250) {
			      if (Random.Range(0, 1000) < 500) {
				  if (playerNo == 1) {
				      anime1.SetTrigger("Act1"); 
				  }
				  if (playerNo == 2) {
				      anime2.SetTrigger("Act1"); 
				  }
				  if (playerNo == 3) {
				      anime3.SetTrigger("Act1"); 
				  }
			      }
			      else {
				  if (playerNo == 1) {
				      anime1.SetTrigger("Act2"); 
				  }
				  if (playerNo == 2) {
				      anime2.SetTrigger("Act2"); 
				  }
				  if (playerNo == 3) {
				      anime3.SetTrigger("Act2"); 
				  }
			      }
			  }
		      }
		      // Advances to the next seat; state 1 wraps playerNo past seat 3.
		      state = 1;
		      playerNo = playerNo + 1;
		      return;
		  }
	      }
	      if (state == 4) {
		  if (English) 
		      SetActive("PanelE",true);
		  else
		      SetActive("Panel",true);
		  string s = string.Empty;
		  for (int i = 0; i < playerMax; i ++) {
		      // Place i earns (3-i)^2+1 points: 10, 5, 2 and 1 for places 1 to 4. This runs once
		      // per game because state moves to 5 right after.
		      point[rank[i]] = point[rank[i]] + ((playerMax-1-i)*(playerMax-1-i)+1);
		      if (English) 
			  s += EnglishRank(i + 1) + " " + playerName[rank[i]] +  " \u3000 " + ((playerMax-1-i)*(playerMax-1-i)+1) + " (" + point[rank[i]] + ")pts\n";
		      else
			  s += (i + 1) + "位 " + playerName[rank[i]] +  " \u3000 " + ((playerMax-1-i)*(playerMax-1-i)+1) + " (" + point[rank[i]] + ")点\n";
		  }
		  if (English) 
		      GameObject.Find("Canvas/PanelE/Text").GetComponent<Text>().text = s;
		  else
		      GameObject.Find("Canvas/Panel/Text").GetComponent<Text>().text = s;
		  // Totals are written back to PlayerPrefs so they carry over to later sessions.
		  PlayerPrefs.SetInt("player0",point[0]);
		  PlayerPrefs.SetInt("player1",point[1]);
		  PlayerPrefs.SetInt("player2",point[2]);
		  PlayerPrefs.SetInt("player3",point[3]);
		  dispInfo();
		  state = 5;
	      }
	      if (state == 5) {
		  return; 
	      }
	    } 
	    /// <summary>
	    /// Handles the human's main-play move: a mouse ray must hit one of seat 0's slot markers by
	    /// name. The slot must hold a card that dropOk allows, and only then does it start state 3.
	    /// The loop breaks on the first name match even when that card cannot be played.
	    /// </summary>
	    void selectCard()
	      {
		  if (playerNo != 0)
		      return;
		  if (state != 2)
		      return;
		  if (Input.GetMouseButtonDown(0))
		  {
		      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		      RaycastHit hit = new RaycastHit(); 
		      if (Physics.Raycast(ray, out hit)) {
			  GameObject g = hit.collider.gameObject;
			  for (int i = 0; i <= deliverMax-1; i++)
			  {
			      if (myCard[i].name == g.name) {
				  if (myCardNo[i] != 99){
				      if (dropOk(myCardNo[i])) {
					  no = i;
					  state = 3;
					  GetComponent<AudioSource>().PlayOneShot(seClip1);	
					  if (English) 
					      setMessage(playerNo, playerName[playerNo] + " " + CardName(myCardNo[no]));
					  else
					      setMessage(playerNo, playerName[playerNo] + "が" + CardName(myCardNo[no]));
					  // Checked before the card is removed in state 3, so a count of 1 means this
					  // play finishes the hand.
					  if (zanCard(playerNo) == 1) {
					      // アガリ 
					      GetComponent<AudioSource>().PlayOneShot(seClip3);	
					      rank[finCount] = playerNo;
					      finCount++;
					      if (English) 
						  setMessage(playerNo, playerName[playerNo] + " are " + EnglishRank(finCount));
					      else
						  setMessage(playerNo, playerName[playerNo] + "が" + finCount + "位");
					  }
				      }
				  }
				  break;
			      }
			  }
		      }
		  }
	  }
	    /// <summary>
	    /// Pass only counts on the human's turn while in state 2, and a fourth pass throws out the
	    /// hand as for computer seats. Start resets the game and begins dealing by setting state 0.
	    /// </summary>
	    void onButtonClick(int btNo) {
		if (btNo == 1) {
		    if (playerNo == 0 && state == 2) {
			GetComponent<AudioSource>().PlayOneShot(seClip5);
			pass[playerNo]++;
			if (English) 
			    setMessage(playerNo, playerName[playerNo] + " "+ pass[playerNo] + "passed");
			else 
			    setMessage(playerNo, playerName[playerNo] + "がパス" + pass[playerNo]);
			if (pass[playerNo] >= 4) {
			    GetComponent<AudioSource>().PlayOneShot(seClip4);
			    if (English) 
				setMessage(playerNo, playerName[playerNo] + " threw out.");
			    else 
				setMessage(playerNo, playerName[playerNo] + "が投げ出し");
			    rank[3 - endCount] = playerNo;
			    endCount++;
			    Nagedashi();
			}
			state = 1;
			playerNo++;
		    }
		}
		if (btNo == 2) {
		    SetActive("Panel2",false);
		    SetActive("Panel2E",false);
		    initGame();
		    if (English) 
			setMessage(0, "This game started!");
		    else 
			setMessage(0, "ゲーム開始");
		    state = 0;
		}
		if (btNo == 3) {
		    Application.Quit();
		}
	    }
	    /// <summary>
	    /// A card is playable when every card between it and its suit's rank-index-6 card is
	    /// already on the table; the walk stops on reaching index 6 without checking that cell.
	    /// Example: num 9 of suit 1 gives cno 22 and needs cells 21 and 20. Num 7 returns true at
	    /// once.
	    /// </summary>
	    bool dropOk(int no) {
		// 出せるカードか判断
		int num = CardNum(no);
		int type = CardType(no);
		int cno = deliverMax * type + num;
		// 6なら常に出せる
		if (num == 6) {
		    return true;
		}
		// 6以上なら６から切れるならＯＫ
		if (num >= 7){ 
		    int no2 = 1;
		    for (;;) {
			if (num - no2 == 6) {
			    return true;
			}
			if (baCardNo[cno-no2] == 0)
			    return false;
			no2++;
		    }
		}
		// 6以下なら６から切れるならＯＫ
		if (num <= 5){ 
		    int no2 = 1;
		    for (;;) {
			if (num+no2 == 6) {
			    return true;
			}
			if (baCardNo[cno+no2] == 0)
			    return false;
			no2++;
		    }
		}
		return true;
	    }
	    /// <summary>
	    /// Acts on the current playerNo. It places every remaining card of that seat directly on
	    /// its table cell, without animation, marks the cells and empties the slots.
	    /// </summary>
	    void Nagedashi() {
		for (int i = playerNo*deliverMax; i <= playerNo*deliverMax+deliverMax-1; i++) {
		    if (myCardNo[i] != 99) {
			int num = CardNum(myCardNo[i]);
			int type = CardType(myCardNo[i]);
			int no2 = deliverMax * type + num;
			card[myCardNo[i]].transform.rotation = baCard[no2].transform.rotation;
			card[myCardNo[i]].transform.position = baCard[no2].transform.position;
			myCardNo[i] = 99;
			baCardNo[no2] = 1;
		    }
		}
	    }
	    /// <summary>
	    /// Resets one game and leaves state at -1, so Update idles until state is set to 0.
	    /// </summary>
	    void initGame(){
		turn = 0;
		for (int i = 0; i <= 51; i++)
		{
		    cardNo[i] = i;
		    myCardNo[i] = 99;
		    myCardSelectedNo[i] = 0;
		}
		// Shuffles with 1001 swaps of two random positions; a swap may pick the same position
		// twice.
		for (int i = 0; i <= 1000; i++)
		{
		    int pos = Random.Range(0, 52);
		    int pos2 = Random.Range(0, 52);
		    int temp = cardNo[pos];
		    cardNo[pos] = cardNo[pos2];
		    cardNo[pos2] = temp;
		}
		for (int i = 0; i <= 51; i++)
		{
		    // Stacks the deck on the pile in cardNo order, stepping cardAtumi along world z, so
		    // cardNo[51] is dealt first.
		    Vector3 pos = yama.transform.position+new Vector3(0,0,1)*i*cardAtumi;
		    card[cardNo[i]].transform.position = pos;
		    card[cardNo[i]].transform.rotation = yama.transform.rotation;
		}
		yamaTop = 51;
		for (int i = 0; i <= 51; i++)
		{
		    baCardNo[i] = 0;
		}
		for (int i = 0; i <= playerMax-1; i++) {
		    rank[i] = 0;
		    pass[i] = 0;
		    dispInfo();
		}
		timer = 0;
		playerNo = 0;
		no = 0;
		finCount = 0;
		endCount = 0;
		anime1.SetBool("Win",false);
		anime2.SetBool("Win",false);
		anime3.SetBool("Win",false);
		anime1.SetBool("Lose",false);
		anime2.SetBool("Lose",false);
		anime3.SetBool("Lose",false);
		ch1.LookTarget = GameObject.Find("Cube");
		ch2.LookTarget = GameObject.Find("Cube");
		ch3.LookTarget = GameObject.Find("Cube");
		ch1.weight = 0.7f;
		ch2.weight = 0.7f;
		ch3.weight = 0.7f;
		firstPlayerNo = -1;
		if (English) 
		    SetActive("PanelE",false);
		else 
		    SetActive("Panel",false);
		state = -1; 
	    }
	    /// <summary>
	    /// Skipped in states 0 and 3 because a card in flight still has its slot recorded and would
	    /// be snapped back. Only table cells and seat 0's slots, all camera children, are
	    /// re-synced.
	    /// </summary>
	    void Refresh2(){
		if (state == 3 || state == 0)
		    return;
		for (int i = 0; i <= 51; i++)
		{
		    int no2 = deliverMax * CardType(i)+ CardNum(i);
		    if (baCardNo[no2] != 0) {
			card[i].transform.position = baCard[no2].transform.position;
			card[i].transform.rotation = baCard[no2].transform.rotation;
		    }
		}
		for (int i = 0; i <= deliverMax-1; i++) {
		    if (myCardNo[i] != 99) {
			card[myCardNo[i]].transform.position = myCard[i].transform.position;
			card[myCardNo[i]].transform.rotation = myCard[i].transform.rotation;
		    }
		}
	    }
	    /// <summary>
	    /// Sorts every hand, then snaps each held card to its slot; empty slots end up last in each
	    /// block.
	    /// </summary>
	    void Refresh(){
		for (int i = 0; i < playerMax; i++)
		    Sort(deliverMax*i,deliverMax*i+deliverMax-1);
		// 整列後の位置
		for (int i = 0; i <= 51; i++)
		{
		    if (myCardNo[i] != 99) {
			card[myCardNo[i]].transform.position = myCard[i].transform.position;
			card[myCardNo[i]].transform.rotation = myCard[i].transform.rotation;
		    }
		}
	    }
	    /// <summary>
	    /// Exchange sort over myCardNo[start..end] by CardPower; end is inclusive, and each j &lt; i
	    /// is compared with i.
	    /// </summary>
	    void Sort(int start,int end)
	     {
		 for (int i = start; i <= end; i++)
		 {
		     for (int j = start; j < i; j++)
		     {
			 if (CardPower(myCardNo[j]) > CardPower(myCardNo[i]))
			 {
			     int temp = myCardNo[i];
			     myCardNo[i] = myCardNo[j];
			     myCardNo[j] = temp;
			 }
		     }
		 }
	     }
	    /// <summary>
	    /// Rows are spaced 1.5 apart by seat, and each message starts at x=8 for Update to scroll.
	    /// </summary>
	    void setMessage(int no,string text) {
		Text[no].GetComponent<TextMesh>().text = text;
		Text[no].transform.position = new Vector3(8, 0, 1-no*1.5f);
	    }
	    /// <summary>
	    /// Counts the non-empty slots in the seat's 13-slot block.
	    /// </summary>
	    int zanCard(int player) {
		int n = 0;
		for (int i = player*deliverMax; i <= player*deliverMax+deliverMax-1; i++)
		{
		    if (myCardNo[i] != 99)
			n += 1;
		}
		return n;
	    }
	    /// <summary>
	    /// Sort key that orders suits 0, 3, 1, 2 and then rank within suit. Example: card 19 (num
	    /// 4, type 3, mapped to 1) gives 4+13 = 17.
	    /// </summary>
	    int CardPower(int no) {
		if (no == 99)
		    return 99;
		int num = CardNum(no);
		int type = CardType(no);
		if (type == 0)
		    type = 0;
		else if (type == 1)
		    type = 2;
		else if (type == 2)
		    type = 3;
		else
		    type = 1;
		return num + type*deliverMax;
	    }
	    int CardNum(int no){
		return no / 4;
	    }
	    int CardType(int no) {
		return no % 4;
	    }
	    /// <summary>
	    /// Suit name followed by rank index + 1. Example: 25 gives type0 1 and num 6, so
	    /// "Diamond7".
	    /// </summary>
	    string CardName(int no) {
		string type= string.Empty;
		int type0 = no % 4;
		int num = no / 4;
		if (English) { 
		    if (no == 99) {
			return "Empty";
		    }
		    if (type0 == 0) {
			type = "Spade";
		    }
		    if (type0 == 1) {
			type = "Diamond";
		    }
		    if (type0 == 2) {
			type = "Clover";
		    }
		    if (type0 == 3) {
			type = "Heart";
		    }
		}
		else {
		    if (no == 99) {
			return "空札";
		    }
		    if (type0 == 0) {
			type = "スペード";
		    }
		    if (type0 == 1) {
			type = "ダイヤ";
		    }
		    if (type0 == 2) {
			type = "クローバー";
		    }
		    if (type0 == 3) {
			type = "ハート";
		    }
		}
		return type+(num+1);
	    }

	    void log(int no,string text) {
		if (no == 0) {
		    GameObject.Find("Canvas/Text0").GetComponent<Text>().text = playerName[no] + text; 
		}
		if (no == 1) {
		    GameObject.Find("Canvas/Text1").GetComponent<Text>().text = playerName[no] + text; 
		}
		if (no == 2) {
		    GameObject.Find("Canvas/Text2").GetComponent<Text>().text = playerName[no] + text; 
		}
		if (no == 3) {
		    GameObject.Find("Canvas/Text3").GetComponent<Text>().text = playerName[no] + text; 
		}
	    }
	    /// <summary>
	    /// Returns a slot index in the current seat's block, not a card number. Any 7 is played
	    /// first; otherwise it picks the playable card with the highest getPoint, keeping the
	    /// earlier slot on ties.
	    /// </summary>
	    int sevensAI() {
		for (int i = playerNo*deliverMax; i <= playerNo*deliverMax+deliverMax-1; i++) {
		    if (myCardNo[i] == 99)
			continue;
		    if (CardNum(myCardNo[i]) == 6) {
			return i;
		    }
		}
		int maxPoint = -10000;
		int n = -1;
		for (int i = playerNo*deliverMax; i <= playerNo*deliverMax+deliverMax-1; i++) {
		    if (myCardNo[i] == 99)
			continue;
		    if (dropOk(myCardNo[i])) {
			int point = getPoint(i);
			if (point > maxPoint) {
			    maxPoint = point;
			    n = i;
			}
		    }
		}
		// Strategic passes (-2) become possible from turn 6 and need a poor best score. Later
		// turns allow them with more earlier passes, but only if at least 2 or 3 cards are
		// playable.
		if (n == -1) {
		    // 出せるカードがない
		    return -1;
		}
		else if (turn >= 6 && pass[playerNo] == 0 && maxPoint <= -4) {
		    // 一度もパスしておらず捨て札にいいカードがない
		    return -2; 
		}
		else if (turn >= 8 && pass[playerNo] <= 1 && maxPoint <= -4 && ableCardCount() >= 2) {
		    // １度だけパスしており捨て札に悪いカードしかない
		    return -2; 
		}
		else if (turn >= 10 && pass[playerNo] <= 2 && maxPoint <= -5 && ableCardCount() >= 2) {
		    // ２度までパスしており捨て札に悪いカードしかない
		    return -2; 
		}
		else if (turn >= 12 && pass[playerNo] <= 2 && maxPoint <= -4 && ableCardCount() >= 3) {
		    // ３度までパスしており捨て札に悪いカードしかない
		    return -2; 
		}
		return n;
	    }
	    /// <summary>
	    /// Counts playable cards in the current seat's hand, not in any seat named by a parameter.
	    /// </summary>
	    int ableCardCount(){
		int n = 0;
		for (int i = playerNo*deliverMax; i <= playerNo*deliverMax+deliverMax-1; i++) {
		    if (myCardNo[i] == 99)
			continue;
		    // 出せるカードか判断
		    if (dropOk(myCardNo[i])) {
			n++;
		    }
		}
		return n;
	    }
	    /// <summary>
	    /// Scores playing slot no by walking outward along its suit. Each card before the first
	    /// held one that is neither held nor on the table subtracts 1; each held card adds the
	    /// count of unheld cards passed so far. Example: a Spade with num 8 where num 9 is open, 10
	    /// held and 11 and 12 unheld scores -1 + 1 = 0.
	    /// </summary>
	    int getPoint(int no) {
		int point = 0;
		int num = CardNum(myCardNo[no]);
		bool isGood = true;
		// ANAは常に出す
		if (num == 12 || num == 0)
		    return 0;
		// 自分のカードから上方向はチェック
		if (num >= 7){ 
		    int n = 0;
		    isGood = true;
		    for (int i = 1; i <= deliverMax; i++) {
			if (isHaveCard(myCardNo[no]+i*4) == false)
			    n++;
			else 
			    isGood = false;
			if (isHaveCard(myCardNo[no]+i*4))
			    point += n;
			else if (isGood && !isBaCard(myCardNo[no]+i*4))
			    point--;
			// Stops after the rank-index-12 card, so the card number never passes 51.
			if (CardNum(myCardNo[no]+i*4) >= deliverMax-1)
			    break;
		    }
		}
		// 自分のカードから下方向はチェック
		if (num <= 5){ 
		    int n = 0;
		    isGood = true;
		    for (int i = 1; i <= deliverMax; i++) {
			if (isHaveCard(myCardNo[no]-i*4) == false)
			    n++;
			else 
			    isGood = false;
			if (isHaveCard(myCardNo[no]-i*4))
			    point += n;
			else  if (isGood && !isBaCard(myCardNo[no]-i*4))
			    point--;
			// Stops after the rank-index-0 card, so the card number never drops below 0.
			if (CardNum(myCardNo[no]-i*4) <= 0)
			    break;
		    }
		}
		return point;
	    }
	    bool isHaveCard(int no){
		// 自分のカードに含まれるか
		for (int i = playerNo*deliverMax; i <= playerNo*deliverMax+deliverMax-1; i++) {
		    if (myCardNo[i] == no)
			return true;
		}
		return false;
	    }
	    /// <summary>
	    /// Converts a card number to its table cell 13*suit+rank before the lookup.
	    /// </summary>
	    bool isBaCard(int no){
		// 場にでているか
		int num = CardNum(no);
		int type = CardType(no);
		int no2 = deliverMax * type + num;
		if (baCardNo[no2] == 1)
		    return true;
		return false;
	    }
	    /// <summary>
	    /// Searches only direct children of the canvas and changes the first one whose name
	    /// matches.
	    /// </summary>
	    void SetActive(string name,bool b) {
		foreach(Transform child in _canvas.transform)
		    if (child.name == name) {
			child.gameObject.SetActive(b);
			return;
		    }
	    }
	    void dispInfo(){
		for (int i = 0; i <= playerMax-1; i++) {
		    if (English) {
			// A pass count of exactly 4 marks a thrown-out seat; otherwise it shows passes, cards
			// left and points.
			if (pass[i] == 4) {
			    log(i, "\nThrew out " + point[i] + "pts");
			}
			else {
			    log(i, "\n" + pass[i] + "passed " + zanCard(i) + "cards " + point[i] + "pts");
			}
		    }
		    else {
			if (pass[i] == 4) {
			    log(i, "\n投げ出し 得点=" + point[i]);
			}
			else {
			    log(i, "\nパス" + pass[i] + " 残" + zanCard(i) + " " + point[i] + "点");
			}
		    }
		}
	    }
	    string EnglishRank(int num) {
		if (num == 1)
		    return "1st";
		if (num == 2)
		    return "2nd";
		if (num == 3)
		    return "3rd";
		if (num == 4)
		    return "4th";
		return num + "th";
	    }
    }
}
