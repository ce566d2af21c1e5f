using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SpriteTests {
	[Fact]
	public void SpriteSwapperShowsTheSheetsEleventhSprite() {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Assert.True(Scenes.Build(new[] { "sprite" }));
		PlayerLoop.Frame();
		Assert.Equal("52\nSP shows trumpCards_10\n", log.ToString());
	}
}
