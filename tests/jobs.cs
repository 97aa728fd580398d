/*
 * Drives the example through xUnit facts that type command lines as a player would. Each fact
 * checks the returned scene-and-player string or counts lines the stubs printed. The constructor
 * sends console output to a fresh writer and reloads the menu with an empty object list, so
 * printed sounds and ads are counted per fact. Each typed frame is a 0.02 s step, so expected
 * positions follow from the frame counts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs of shared/jobs.md, typed into the example.
public class jobs {
	StringWriter speaker = new StringWriter ();

	public jobs () {
		Console.SetOut (speaker);
		example.start ();
	}
	static string type (params string [] lines) => lines.Select (example.type).ToArray ().Last ();
	/// <summary>
	/// Counts printed lines equal to the text, as written by the stub audio and ad calls since this
	/// fact's writer was set.
	/// </summary>
	int played (string line) => speaker.ToString ().Split ('\n').Count (l => l == line);

	[Fact]
	public void move_runs_at_speed_flips_and_stays () {
		Assert.Equal ("1 lvl x=0.90 y=0.50 run cake=False life=True", type ("load 1 lvl", "right", "16"));
		Assert.Equal (2, played ("play run"));
		type ("stop", "left", "3");
		Assert.Equal (-1, engine.find<player> ().transform.localScale.x);
		Assert.Contains (" stay ", type ("stop", "2"));
	}

	[Fact]
	public void jump_only_from_the_ground () {
		Assert.Contains (" up ", type ("load 1 lvl", "jump", "2"));
		Assert.Contains (" down ", type ("jump", "10"));
		type ("20", "jump", "1");
		Assert.Equal (2, played ("play juump"));
	}

	[Fact]
	public void trampoline_throws_the_player_up_until_it_lands () {
		Assert.Equal ("1 lvl x=4.14 y=0.88 up cake=True life=True", type ("load 1 lvl", "right", "70"));
		type ("jump", "100", "jump", "1");
		Assert.Equal (2, played ("play juump"));
	}

	[Fact]
	public void dead_or_enemy_kills_and_the_level_loads_again_with_a_living_player () {
		// The hazard at x -5 and the player are each 1 wide, so they touch once x is at most -4,
		// as it is at -4.02.
		Assert.Equal ("1 lvl x=-4.02 y=0.50 dead cake=False life=False", type ("load 1 lvl", "left", "70"));
		Assert.Equal (1, played ("play dead"));
		Assert.Contains ("life=False", type ("16"));
		Assert.Equal (1, played ("play dead"));
		// The reload comes on the 17th frame after death. The new player's Animator has no state
		// yet, which leaves two spaces in the string.
		Assert.Equal ("1 lvl x=0.00 y=0.50  cake=False life=True", type ("1"));
		Assert.Equal ("1 lvl x=4.20 y=2.82 dead cake=True life=False", type ("right", "70", "stop", "182"));
	}

	[Fact]
	public void cake_is_taken_and_vanishes () {
		Assert.Contains ("cake=True", type ("load 1 lvl", "right", "20"));
		Assert.DoesNotContain (engine.objects, o => o.tag == "cake");
	}

	[Fact]
	public void door_opens_only_with_the_cake_after_the_ad () {
		Assert.StartsWith ("1 lvl x=-1.02", type ("load 1 lvl", "left", "20"));
		Assert.StartsWith ("1 lvl x=1.14 y=0.50 run cake=True", type ("stop", "right", "40"));
		Assert.StartsWith ("2 lvl x=0.00", type ("stop", "left", "40"));
		// The stub ad service prints "ad " and the placement, so one "ad video" line means one ad
		// shown.
		Assert.Equal (1, played ("ad video"));
	}

	[Fact]
	public void turret_fires_at_once_then_every_cooldown () {
		type ("load 1 lvl", "1");
		// The missile template is kept out of engine.objects, so the single enemy is the spawned
		// one, at the turret's x of 20.
		Assert.Equal (20, Assert.Single (engine.objects, o => o.tag == "enemy").transform.position.x);
		type ("39");
		Assert.Single (engine.objects, o => o.tag == "enemy");
		type ("1");
		Assert.Equal (2, engine.objects.Count (o => o.tag == "enemy"));
	}

	[Fact]
	public void music_starts_once_in_a_level_and_leaves_the_menu_while_playing () {
		type ("music", "load 1 lvl", "1", "load 2 lvl", "1");
		Assert.Equal (1, played ("play music"));
		type ("load lvl", "1");
		Assert.Single (engine.objects, o => o.GetComponent<camera> () != null);
		type ("load 1 lvl", "5");
		Assert.Equal (1, played ("play music"));
		type ("music", "1", "quiet");
		Assert.Equal (2, played ("play music"));
		Assert.Equal (1, played ("stop music"));
	}
}
