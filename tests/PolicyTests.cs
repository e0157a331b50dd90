/*
 * Checks that tapping ok on the policy screen plays its sound and loads Start about three seconds
 * later.
 */
using Xunit;

public class PolicyTests : PlayTest
{
	[Fact]
	public void TappingOkLoadsStartThreeSecondsLater()
	{
		player.Load("Policy");
		string first = Play("tap PolicyStart.ok\nwait 2.8");
		Assert.DoesNotContain("scene Start", first);
		Assert.Contains("sound PolicyStart", first);
		Assert.Contains("scene Start", Play("wait 0.3"));
	}
}
