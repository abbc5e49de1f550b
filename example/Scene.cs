// The engine's part: builds what the game's scene and its assets would hold, as the editor would
// set it, with blank placeholder prefabs (no art) handed to Resources.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
    public static core Build() {
        // Clearing first lets a second Build, as each test does, start from an empty scene with
        // the clock at 0.
        Engine.Clear();
        foreach (string skin in new[] { "negr", "cj", "stickman" }) {
            GameObject prefab = new GameObject(skin);
            prefab.AddComponent<Animator>();
            GameObject body = new GameObject("body");
            body.transform.SetParent(prefab.transform);
            body.AddComponent<Renderer>().materials = new[] { new Material { name = skin + " skin" }, new Material { name = skin + " clothes" } };
            // goPlayer points at the prefab's own body, and Instantiate repoints it at the copy's
            // body.
            prefab.AddComponent<AnimatorScript>().goPlayer = body;
            // Handing the prefab to Resources takes it out of the scene, so frames and
            // FindObjectOfType skip it.
            Resources.Add("PlayerSkin/" + skin, prefab);
        }
        // The Tunel prefab and the live Tunel made below are two separate objects with the same
        // name.
        Resources.Add("Tunel", new GameObject("Tunel"));

        GameObject goCore = new GameObject("core");
        core game = goCore.AddComponent<core>();
        // ManagerSound shares core's object, while each other part that core.Start calls gets an
        // object of its own, linked into core's fields here.
        game.managerSound = goCore.AddComponent<ManagerSound>();
        GameObject sound = new GameObject("force move sound");
        sound.transform.SetParent(goCore.transform);
        game.managerSound.soundBonusForceMove = sound.AddComponent<AudioSource>();
        game.animatorSQ = new GameObject("AnimatorSQ").AddComponent<AnimatorSQ>();
        game.animatorSQ.materialBlack = new Material { name = "black" };
        game.tunel = new GameObject("Tunel").AddComponent<Tunel>();
        game.tunel.tunel_node = new GameObject("tunel_node").transform;
        game.tunel.tunel_node.SetParent(game.tunel.transform);
        game.purchaser = new GameObject("Purchaser").AddComponent<Purchaser>();
        game.appodealDemo = new GameObject("AppodealDemo").AddComponent<AppodealDemo>();
        game.speed = 50;

        new GameObject("RotateObject").AddComponent<RotateObject>();
        new GameObject("TranslateObject").AddComponent<TranslateObject>();
        GameObject label = new GameObject("label");
        label.AddComponent<Text>();
        // This is the scene's one label, with the key play, which the language tests read.
        label.AddComponent<TLabel>().key = "play";
        return game;
    }
}
