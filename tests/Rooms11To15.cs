using UnityEngine;
using Xunit;

public class Rooms11To15 {
	static void DragTo(GameObject obj, Vector2 to) {
		Host.Press(obj.transform.position);
		Host.Step();
		Host.Drag(to);
		Host.Step();
		Host.Release();
		Host.Step();
	}

	static GameObject Door(string name, float x, float y) {
		GameObject door = Room.Add(name, x, y, true, new GameObject("DoorHolder"));
		door.AddComponent<LoadNextLevelScript>();
		return door;
	}

	[Fact]
	public void R11_StarStack() {
		GameObject[] stars = new GameObject[8];
		SceneController sc = Room.Enter(11, () => {
			Door("OpenedDoor", 1.5f, 0.5f);
			Room.Add("smallStar", 1.5f, -1f, true).AddComponent<S11SmallStar>();
			GameObject bg = Room.Add("StarBg");
			bg.AddComponent<S11StarScript>();
			for (int i = 0; i < 8; i++) {
				stars[i] = Room.Add("star" + (i + 1), -1.4f + i * 0.3f, -0.58f, true, bg);
				stars[i].GetComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
				stars[i].AddComponent<StarScript>();
			}
		});
		Host.Tap("smallStar");
		Assert.True(Host.Find("StarBg").activeSelf);

		Vector3 home = stars[1].transform.position;
		DragTo(stars[1], new Vector2(0.6f, 0.8f));
		Host.Wait(1.2f);
		Assert.Equal(home, stars[1].transform.position);

		foreach (int i in new[] { 2, 3, 4, 1, 5, 6, 7, 8 }) {
			DragTo(stars[i - 1], new Vector2(-0.45f, 0.33f));
		}
		Host.Wait(2.5f);
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("OpenedDoor").activeSelf);
		Assert.False(Host.Find("StarBg").activeSelf);
		Assert.Equal("Scene12", Room.Leave("OpenedDoor"));
	}
}
