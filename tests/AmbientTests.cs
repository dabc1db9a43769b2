using UnityEngine;
using Xunit;

public class AmbientTests : Play
{
	[Fact]
	public void PeopleWalkForwardThirtySecondsThenTurnAndWalkBackTen()
	{
		GameObject man = new GameObject("Man");
		man.transform.localEulerAngles = new Vector3(0, 90, 0);
		man.AddComponent<PeopleRunning>();
		Wait(30);
		Assert.InRange(man.transform.position.x, 59, 61);
		Wait(10);
		Assert.Equal(270, man.transform.localEulerAngles.y, 1);
		Assert.InRange(man.transform.position.x, 79, 81);
	}
}
