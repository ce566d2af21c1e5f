using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Plays Sevens through the scene that example/ builds, reading what a user sees: texts, panels,
// markers and where the cards lie. A card's id is its face: rank id / 4, suit id % 4.
public class SevensTests : IDisposable {
	readonly StringWriter log = new StringWriter();
	readonly string prefs = Path.GetTempFileName();
	readonly Vector3[] last = new Vector3[52];
	int still;

	public SevensTests() {
		Console.SetOut(log);
		PlayerLoop.prefsFile = prefs;
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
	}

	public void Dispose() {
		File.Delete(prefs);
	}

	void Load(int seed) {
		UnityEngine.Random.InitState(seed);
		Scenes.Build(new[] { "sevens" });
		Frame();
	}

	// One frame; still counts the frames since a card last moved.
	void Frame() {
		PlayerLoop.Frame();
		bool moved = false;
		for (int id = 0; id < 52; id++) {
			Vector3 position = Card(id).position;
			moved |= position != last[id];
			last[id] = position;
		}
		still = moved ? 0 : still + 1;
	}

	static Transform Card(int id) {
		return GameObject.Find("card " + id).transform;
	}

	static string Text(string path) {
		return GameObject.Find(path).GetComponent<Text>().text;
	}

	static bool Active(int seat) {
		return GameObject.Find("Active" + seat).GetComponent<Renderer>().enabled;
	}

	// The table's slots are named by rank, then 13 times the suit unless it is 0.
	static bool OnTable(int id) {
		return Card(id).position == GameObject.Find("baCard " + id / 4 + (id % 4 == 0 ? "" : (13 * (id % 4)).ToString())).transform.position;
	}

	// The card in a hand slot, -1 for none. Slots "myCard 13g" to "13g+12" make one hand.
	static int InSlot(int slot) {
		Vector3 p = GameObject.Find("myCard " + slot).transform.position;
		return Enumerable.Range(0, 52).Where(id => Card(id).position == p).DefaultIfEmpty(-1).First();
	}

	static bool[] Table() {
		return Enumerable.Range(0, 52).Select(OnTable).ToArray();
	}

	// A card fits when every rank between it and its suit's seven is on the table.
	static bool Fits(int id, bool[] table) {
		int step = id / 4 > 6 ? -1 : 1;
		for (int rank = id / 4 + step; id / 4 != 6 && rank != 6; rank += step)
			if (!table[rank * 4 + id % 4])
				return false;
		return true;
	}

	bool SevensDown { get { return Enumerable.Range(24, 4).All(OnTable); } }
	bool YourTurn { get { return Active(0) && still >= 3 && SevensDown && InSlot(0) >= 0; } }

	void Run(Func<bool> until, int frames = 100000) {
		for (int i = 0; i < frames && !until(); i++)
			Frame();
		Assert.True(until());
	}

	void Deal() {
		PlayerLoop.Click("Canvas/Panel2E/Start");
		Run(() => Text("Canvas/Text3").Contains("13cards"));
	}

	/// <summary>
	/// Plays a hand to its end, checking that each card that reaches the table fitted the table
	/// before.
	/// </summary>
	void PlayHand() {
		bool[] before = Table();
		int logged = 0;
		Run(() => {
			bool[] now = Table();
			// A player who throws out puts the whole hand on the table.
			StringBuilder shown = log.GetStringBuilder();
			if (SevensDown && !shown.ToString(logged, shown.Length - logged).Contains("threw out"))
				for (int id = 0; id < 52; id++)
					if (now[id] && !before[id])
						Assert.True(Fits(id, before), "card " + id + " was laid where it doesn't fit");
			before = now;
			logged = shown.Length;
			return Move(now);
		});
	}

	// On your turn lays the first card that fits, else passes. True when the hand has ended.
	bool Move(bool[] table) {
		if (YourTurn) {
			int slot = Enumerable.Range(0, 13).FirstOrDefault(k => InSlot(k) >= 0 && Fits(InSlot(k), table), -1);
			PlayerLoop.Click(slot >= 0 ? "myCard " + slot : "Canvas/PassButton");
			still = 0;
		}
		return GameObject.Find("Canvas/PanelE") != null;
	}

	[Fact]
	public void StartShowsTheStartPanelAndEachPlayersSavedPoints() {
		File.WriteAllLines(prefs, new[] { "player0=5", "player1=6", "player2=7", "player3=8" });
		Load(1);
		Assert.NotNull(GameObject.Find("Canvas/Panel2E/Start"));
		Assert.Null(GameObject.Find("Canvas/Panel2"));
		Assert.Null(GameObject.Find("Canvas/PanelE"));
		Assert.Equal("Alicia\n0passed 0cards 8pts", Text("Canvas/Text3"));
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("ja-JP");
		Load(1);
		Assert.NotNull(GameObject.Find("Canvas/Panel2/Start"));
		Assert.Null(GameObject.Find("Canvas/Panel2E"));
		Assert.Equal("あなた\nパス0 残0 5点", Text("Canvas/Text0"));
	}

	[Fact]
	public void StartDealsThirteenCardsToEachPlayerInSortedHands() {
		Load(2);
		Deal();
		Assert.Contains("Text(Clone) shows This game started!", log.ToString());
		Assert.Null(GameObject.Find("Canvas/Panel2E"));
		for (int seat = 0; seat < 4; seat++)
			Assert.EndsWith("\n0passed 13cards 0pts", Text("Canvas/Text" + seat));
		int[] slots = Enumerable.Range(0, 52).Select(InSlot).ToArray();
		Assert.Equal(Enumerable.Range(0, 52), slots.OrderBy(id => id));
		// Suits in the order 0, 3, 1, 2, then ranks.
		int[] suitOrder = { 0, 2, 3, 1 };
		for (int hand = 0; hand < 4; hand++) {
			int[] order = slots.Skip(13 * hand).Take(13).Select(id => suitOrder[id % 4] * 13 + id / 4).ToArray();
			Assert.Equal(order.OrderBy(o => o), order);
		}
	}

	[Fact]
	public void TheSevensAreLaidFirstAndTheHolderOfClover7Begins() {
		Load(3);
		Deal();
		// Slots 26 to 38 are the hand of seat 3, and 39 to 51 that of seat 2.
		int holder = new[] { 0, 1, 3, 2 }[Enumerable.Range(0, 52).First(slot => InSlot(slot) == 26) / 13];
		Run(() => SevensDown && still >= 3);
		string[] names = { "You", "Unity-chan", "Mobco", "Alicia" };
		Assert.Contains("Text(Clone) shows " + names[holder] + " first.", log.ToString());
		Run(() => Active(holder), 2);
		Assert.All(Enumerable.Range(24, 4), id => Assert.True(OnTable(id)));
	}

	[Fact]
	public void ComputerPlayersLayPassOnPurposeAndThrowOut() {
		Load(1);
		Deal();
		PlayHand();
		string shown = log.ToString();
		Assert.Matches("(Unity-chan|Mobco|Alicia) [0-9]passed", shown);
		Assert.Matches("(Unity-chan|Mobco|Alicia) did a demon pass[0-9]!", shown);
		int seat = Enumerable.Range(1, 3).Single(s => Text("Canvas/Text" + s).Contains("Threw out"));
		string name = new[] { "You", "Unity-chan", "Mobco", "Alicia" }[seat];
		Assert.Matches(name + " (4passed|did a demon pass4!)\nText\\(Clone\\) shows " + name + " threw out\\.", shown);
		int hand = new[] { 0, 1, 3, 2 }[seat];
		Assert.All(Enumerable.Range(13 * hand, 13), slot => Assert.Equal(-1, InSlot(slot)));
	}

	[Fact]
	public void YourCardIsLaidOnlyWhereItFits() {
		Load(5);
		Deal();
		Run(() => YourTurn);
		bool[] table = Table();
		int wrong = Enumerable.Range(0, 13).First(k => InSlot(k) >= 0 && !Fits(InSlot(k), table));
		int card = InSlot(wrong);
		PlayerLoop.Click("myCard " + wrong);
		for (int i = 0; i < 30; i++)
			Frame();
		Assert.Equal(card, InSlot(wrong));
		Assert.True(Active(0));
		int right = Enumerable.Range(0, 13).First(k => InSlot(k) >= 0 && Fits(InSlot(k), table));
		card = InSlot(right);
		PlayerLoop.Click("myCard " + right);
		Run(() => OnTable(card), 200);
	}

	[Fact]
	public void PassButtonPassesOnYourTurnOnlyAndTheFourthThrowsOut() {
		Load(6);
		PlayerLoop.Click("Canvas/Panel2E/Start");
		Frame();
		PlayerLoop.Click("Canvas/PassButton");
		for (int pass = 1; pass <= 4; pass++) {
			Run(() => YourTurn);
			Assert.DoesNotContain("You " + pass + "passed", log.ToString());
			PlayerLoop.Click("Canvas/PassButton");
			Assert.Contains("shows You " + pass + "passed", log.ToString());
			still = 0;
		}
		Assert.Contains("shows You threw out.", log.ToString());
		Frame();
		Assert.Contains("\nThrew out ", Text("Canvas/Text0"));
		Assert.All(Enumerable.Range(0, 13), slot => Assert.Equal(-1, InSlot(slot)));
	}

	[Fact]
	public void TheHandEndsWithRanksAndPointsThatAreKept() {
		Load(52);
		Deal();
		PlayHand();
		// You go out first; Alicia is the only one holding cards when Mobco goes out third, and the
		// seat after Mobco's is already out.
		Assert.Contains("shows You are 1st", log.ToString());
		Assert.Equal("1st You \u3000 10 (10)pts\n2nd Mobco \u3000 5 (5)pts\n3rd Unity-chan \u3000 2 (2)pts\n4th Alicia \u3000 1 (1)pts\n", Text("Canvas/PanelE/Text"));
		Animator[] animators = new[] { "unitychan", "halfup_sailor", "Alicia_solid" }.Select(n => GameObject.Find(n).GetComponent<Animator>()).ToArray();
		Assert.Equal(new[] { true, true, false }, animators.Select(a => a.GetBool("Win")));
		Assert.Equal(new[] { false, false, true }, animators.Select(a => a.GetBool("Lose")));
		Assert.Contains(animators, a => a.GetBool("Act1") || a.GetBool("Act2"));
		Load(52);
		Assert.Equal("Mobco\n0passed 0cards 5pts", Text("Canvas/Text2"));
	}

	[Fact]
	public void TheResultsPanelsStartDealsAgainAndEndQuits() {
		Load(7);
		Deal();
		PlayHand();
		PlayerLoop.Click("Canvas/PanelE/End");
		Assert.True(PlayerLoop.quitting);
		log.GetStringBuilder().Clear();
		PlayerLoop.Click("Canvas/PanelE/Start");
		Assert.Null(GameObject.Find("Canvas/PanelE"));
		Assert.Contains("shows This game started!", log.ToString());
		Run(() => Text("Canvas/Text1").Contains("13cards"));
	}

	[Fact]
	public void CharactersLookAtTheCardInPlayAndPlaceHandsAndFeet() {
		Load(8);
		PlayerLoop.Click("Canvas/Panel2E/Start");
		Sevens.Player unitychan = GameObject.Find("unitychan").GetComponent<Sevens.Player>();
		Run(() => unitychan.LookTarget.name.StartsWith("card "));
		GameObject dealt = unitychan.LookTarget;
		Run(() => InSlot(13) >= 0);
		Assert.Equal(dealt.name, "card " + InSlot(13));
		// On its turn, the middle of its hand.
		Run(() => !Move(Table()) && Active(1) && SevensDown && unitychan.LookTarget.name == "myCard " + (13 + Enumerable.Range(13, 13).Count(k => InSlot(k) >= 0) / 2));
		Transform t = unitychan.transform;
		Animator animator = t.GetComponent<Animator>();
		Assert.True(animator.GetIKPosition(AvatarIKGoal.RightHand) == t.position + t.forward * 2.2f + t.up * 1.0f - t.right * 0.3f);
		Assert.True(animator.GetIKPosition(AvatarIKGoal.LeftFoot) == t.position + t.forward * 0.6f + t.up * 3.0f - t.right * 1.0f);
	}
}
