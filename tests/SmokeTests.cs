using UnityEngine;
using Xunit;

public class SmokeTests {
	[Fact]
	public void Splash() {
		H.Load("splash");
		H.Do("wait 3");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
