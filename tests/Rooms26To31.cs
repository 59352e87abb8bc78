using System.Linq;
using UnityEngine;
using Xunit;
using static Room;

public class Rooms26To31 {
	static T With<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	static void Inv(string name) {
		With<InventorySelectScript>(Add(name, 2.08f, 0, true));
	}

	static void Door(string name, GameObject parent) {
		With<LoadNextLevelScript>(Add(name, parent.transform.position.x, parent.transform.position.y, true, parent));
	}

	[Fact]
	public void R26_WaterWheelMirrorRay() {
		SceneController sc = Enter(26, () => {
			With<PotLevelManager>(Add("SceneManager"));
			With<ArrangePot>(Add("Pot_Manager"));
			Add("BoxClosed", -2, -1, true);
			With<LubricantBottel>(Add("LubricantInBox", -2, 0, true));
			Add("LubricantZoomed");
			Inv("Lubricant1");
			foreach (string n in new[] { "Boxopened01", "Boxopened02", "Flower1", "Flower2", "WaterLevel", "S27Water1", "S27Water2", "PotParanet", "RayFromPot" }) Add(n);
			Add("GateWallPopUp", -1, 1, true);
			GameObject bg = Add("BG02");
			With<WaterWheelManager>(Add("Wheel", 0, 0, true, bg));
			Add("WheelTopPointRef", 0, 0.5f, false, bg);
			foreach (string n in new[] { "ZoomedWater1", "ZoomedWatershade1", "ZoomedWatershade2" }) Add(n, 0, 0, false, bg);
			Add("ObjectForPopsup1", -1.5f, -1.4f);
			Add("PotShade", 1, -1);
			for (int i = 1; i <= 11; i++) Add("PP" + i, 1, -1, true);
			GameObject pot = Add("pot", 1, -1, true);
			Add("RayFromMirrorToWall");
			Add("MirrorRayEndObj", 1, -1, false, pot);
			for (int i = 0; i < 7; i++) {
				float a = (266 + 3 * i) * Mathf.Deg2Rad;
				Add("WallBroken" + (i + 1), 1 - 1.14f * Mathf.Cos(a), -1 - 1.14f * Mathf.Sin(a));
			}
			Door("NextLevelDoor", Add("NextLevelBg"));
		});
		Host.Tap("BoxClosed");
		Host.Tap("LubricantInBox");
		Host.Wait(3);
		Host.Tap("GateWallPopUp");
		Host.Tap("Wheel");
		Assert.True(Host.Find("Lubricant1").activeSelf);
		Host.Tap("Lubricant1");
		Host.Tap("Wheel");
		Assert.False(Host.Find("Lubricant1") != null);
		Host.Wait(3.1f);
		Host.Press(new Vector2(0.4f, 0));
		Host.Step();
		for (int a = 0; a <= 1300; a += 20) {
			Host.Drag(0.4f * new Vector2(Mathf.Cos(a * Mathf.Deg2Rad), Mathf.Sin(a * Mathf.Deg2Rad)));
			Host.Step();
		}
		Host.Release();
		Assert.True(Host.Find("ZoomedWater1").activeSelf);
		Host.Tap("BackBtn");
		Host.Step();
		for (int i = 0; i < 11; i++) {
			GameObject pp = Enumerable.Range(1, 11).Select(k => Host.Find("PP" + k)).Single(p => p.activeSelf && p.GetComponent<Collider2D>().enabled);
			Host.Press(pp.transform.position);
			Host.Step();
			Host.Drag(new Vector2(1, -1.2f));
			Host.Step();
			Host.Release();
			Host.Step();
		}
		Host.Wait(1.1f);
		Host.Press(new Vector2(1, -1));
		Host.Step();
		Host.Drag(new Vector2(1.5f, -1));
		Host.Step();
		Host.Release();
		Host.Wait(1.2f);
		Host.Press(new Vector2(1, -1));
		Host.Step();
		for (int i = 1; i <= 30; i++) {
			Host.Drag(new Vector2(1, -1 + i * 0.01f));
			Host.Step();
		}
		Host.Release();
		Assert.True(Host.Find("WallBroken7").activeSelf);
		Host.Wait(3.2f);
		Assert.True(Complete(sc));
		Assert.Equal("Scene27", Leave("NextLevelDoor"));
	}
}
