/*
 * On Start, gets the SpriteResolver on the same object and keeps the sprites it loads for the
 * "Scene1" key.
 */
using UnityEngine;

public class Scene1Class : MonoBehaviour
{
    private Sprite[] scene1Sprites;

    private Sprite[] scene1Sprites1;

    private SpriteResolver spriteResolver;

    private GameObject[] gameObjectsArr;

    private void Start()
    {
        spriteResolver = GetComponent<SpriteResolver>();
        CreateScene();
    }

    private void Update()
    {
    }

    private void CreateScene()
    {
        scene1Sprites = spriteResolver.loadAssets("Scene1");
    }
}
