using UnityEngine;
using Xunit;

// The scene and the scripts' state are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene and builds the objects it needs, as a level does.
public class Level {

    public Level() {
        Engine.Reset();
        GameManager.cash = GameManager.desintegrator = GameManager.disableCamera = GameManager.radio = 0;
        GameManager.boots = GameManager.koef = 0;
        GameManager.volume = 1;
        GameManager.active = 1;
        GameManager.done = false;
        Alarm.pusti = EnemyAI.isOnAlert = LoadingBarScript.hacking = false;
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null) {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        go.transform.parent = parent;
        return go;
    }

    protected static GameObject Player(float x = 0, float y = 0) {
        GameObject player = Obj("Player", x, y, "Player");
        player.AddComponent<PlayerMovement>().speed = 5;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        return player;
    }

    protected static void Steps(int count, float deltaTime = 0.02f) {
        for (int i = 0; i < count; i++) {
            Engine.Step(deltaTime);
        }
    }

    // A contact, as Unity delivers it: the message to the touched object with the other's collider.
    protected static void Touch(GameObject touched, string message, GameObject other) {
        touched.SendMessage(message, other.GetComponent<Collider2D>());
    }
}
