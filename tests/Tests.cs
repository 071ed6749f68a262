/*
 * Drives the game through Program with typed lines, then checks the last status line, which
 * objects are shown and what the stubs printed. The constructor resets PlayerPrefs, volume and
 * time scale and redirects the console. Menu tests start in Main, and driving tests first type
 * drive to reach the control scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
	/// <summary>
	/// Selects level 3 and confirms the bus; the two seconds of waiting are needed because
	/// ConfirmTheBus shows one second still leaves Main.
	/// </summary>
	const string drive = "level_select 3\nselection\nwait 2\n";
	StringWriter log = new StringWriter();
	/// <summary>
	/// Each Line ends by printing a status line, so the last log line is the newest status.
	/// </summary>
	string last => log.ToString().Trim().Split('\n').Last();

	/// <summary>
	/// Time.timeScale starts at 0.5, a value no check expects, so each time value asserted is one
	/// the scripts set.
	/// </summary>
	public Tests() { PlayerPrefs.DeleteAll(); AudioListener.volume = 1; Time.timeScale = 0.5f; Console.SetOut(log); }

	// Starts the game, types the lines and returns the last status line.
	string play(string lines) { Program.Play(new StringReader(lines)); return last; }
	/// <summary>
	/// Searches the whole log, so a newline inside s asks for two adjacent lines in that order.
	/// </summary>
	void logged(string s) => Assert.Contains(s, log.ToString());

	// Each name is shown, or hidden where it starts with '!'.
	static void shows(string names)
	{
		// A name missing from the scene makes Find return null and the check throw
		// NullReferenceException.
		foreach (var n in names.Split(' ')) Assert.Equal(n[0] != '!', Program.scene.Find(o => o.name == n.Trim('!')).activeSelf);
	}

	[Fact]
	public void MenuStart()
	{
		PlayerPrefs.SetInt("level_number", 3);
		// With level_number 3, buttons 2 and 3 are unlocked, lock3 is hidden and lock4 stays
		// shown.
		Assert.Contains("button2 button3 | damage:  | texture: skin1 | level_number 3 | lvl_no 3 | time 1 |", play(""));
		shows("!bus !lock3 lock4");
		PlayerPrefs.SetInt("level_number", 2);
		PlayerPrefs.SetInt("lvl_no", 4);
		Assert.Contains("button4 | damage:  | texture: skin1 | level_number 2 | lvl_no 4", play(""));
	}

	[Fact]
	public void Sound()
	{
		Assert.Contains("volume 0", play("soundoff"));
		shows("btn2 !btn1");
		Program.Line("soundon");
		Assert.Contains("volume 1", last);
		shows("btn1 !btn2");
	}

	[Fact]
	public void PlayAndBack()
	{
		Assert.Contains("time 1E-05", play("play"));
		shows("levelpanel !playpanel");
		Program.Line("backclick");
		shows("playpanel !levelpanel");
		logged("ShowStartApp");
	}

	[Fact]
	public void LevelPages()
	{
		play("nxt_click");
		shows("lvl_hndl2 pre !lvl_hndl1 !next");
		Program.Line("previous_click");
		shows("lvl_hndl1 next !lvl_hndl2 !pre");
	}

	[Fact]
	public void ChooseALevel()
	{
		Assert.Contains("level_number 2", play("play\nlevel_select 2"));
		shows("bus_selection bus !levelpanel");
		logged("RemoveBothBottomNativeAds");
		Program.Line("bus_back");
		shows("levelpanel !bus !bus_selection");
	}

	[Fact]
	public void BusSkinsStopAtBothEnds()
	{
		Assert.Contains("skin1", play("text2"));
		Assert.Contains("skin5", play("text1\ntext1\ntext1\ntext1\ntext1"));
		shows("txt_btn2 !txt_btn1");
		foreach (var l in "text2 text2 text2 text2 text2".Split()) Program.Line(l);
		Assert.Contains("skin1", last);
		shows("txt_btn1 !txt_btn2");
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void ConfirmTheBus()
	{
		// After one second the loading panel is up but the scene is still Main, and the next
		// second loads control.
		Assert.StartsWith("Main", play("play\nlevel_select 2\nselection\nwait 1"));
		shows("loadingpanel");
		logged("ShowCenterNativeAd");
		Program.Line("wait 1");
		Assert.StartsWith("control", last);
		logged("ShowAdmobInter\nRemoveCenterNativeAd");
	}

	[Fact]
	public void RateUs()
	{
		play("rateus");
		logged("OpenURL market://details?id=");
	}

	[Fact]
	public void TextureSwap()
	{
		// Unlike a plain text1 click, which the canvas scripts answer first, this form goes only
		// to the object named bus and toggles between skin1 and skin2.
		Assert.Contains("skin2", play("bus text1"));
		Program.Line("bus text1");
		Assert.Contains("skin1", last);
	}

	[Fact]
	public void DriveStart()
	{
		Assert.Contains("shown: canvas pauseButton menu level3 bus damage stop | unlocked:  | damage:  |", play(drive));
	}

	[Fact]
	public void Barriers()
	{
		var three = play(drive + "hit barrier\nhit barrier\nhit barrier");
		Assert.Contains("Damage: 75%", three);
		Program.Line("hit tree");
		Assert.Equal(three, last);
		Program.Line("hit barrier");
		Assert.Contains("time 1E-05", last);
		shows("lvlfailpanel");
		logged("ShowAdOnLevelFail");
	}

	[Fact]
	public void Water()
	{
		Assert.Contains("time 1E-05 | volume 0", play(drive + "hit water"));
		shows("lvlfailpanel");
		logged("ShowAdOnLevelFail");
	}

	[Fact]
	public void TheStop()
	{
		Assert.Contains("lvl_no 3 | time 1 | volume 0 | bus FreezePosition", play(drive + "enter stop\nwait 8"));
		shows("passenger1 passenger3 !stop !lvlcmpltpanel");
		Program.Line("wait 1");
		Assert.Contains("time 1E-05", last);
		shows("lvlcmpltpanel");
		logged("ShowAdOnLevelCompleteOrPause");
		PlayerPrefs.SetInt("lvl_no", 5);
		// Pause sets timeScale to 1E-05, so the 100 seconds count as 0.001 and the complete panel
		// never opens; a stored lvl_no of 5 is not lowered by finishing level 3.
		Assert.Contains("lvl_no 5", play(drive + "enter stop\npause\nwait 100\nresume"));
		shows("!lvlcmpltpanel");
	}

	[Fact]
	public void PauseAndResume()
	{
		Assert.Contains("time 1E-05 | volume 0", play(drive + "pause"));
		shows("pausepanel !pauseButton");
		Program.Line("resume");
		Assert.Contains("time 1 | volume 1", last);
		shows("pauseButton !pausepanel");
	}

	[Fact]
	public void MainMenu() => Assert.StartsWith("Loading | shown: canvas playpanel", play(drive + "mainmenu"));

	[Fact]
	public void Restart()
	{
		Assert.StartsWith("control | shown: canvas pauseButton menu level3 bus damage stop | unlocked:  | damage:  |", play(drive + "hit barrier\npause\nrestart"));
		Assert.Contains("time 1 |", last);
	}

	[Fact]
	public void NextLevel()
	{
		// level4 is taken from the control scene before next replaces Program.scene with Main;
		// afterwards that object is shown and level_number reads 4.
		play(drive + "enter stop\nwait 9");
		var level4 = Program.scene.Find(o => o.name == "level4");
		Program.Line("next");
		Assert.True(level4.activeSelf);
		Assert.StartsWith("Main", last);
		Assert.Contains("button2 button3 button4 | damage:  | texture: skin1 | level_number 4 | lvl_no 4", last);
	}
}
