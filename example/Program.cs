// The start: does Unity's part for one level. It builds in code the objects a level scene holds, with
// the game's scripts on them, steps frames with a player's input, delivers the contacts that the
// engine's physics would, and prints each change that the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Positions are world ones, since a child does not follow its parent here; parent only lets
// scripts find the object among another's children.
GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null) {
    GameObject go = new GameObject(name) { tag = tag };
    go.transform.position = new Vector3(x, y, 0);
    go.transform.parent = parent;
    return go;
}

GameObject Trigger<T>(string name, float x, float y, float radius) where T : MonoBehaviour, new() {
    GameObject go = Obj(name, x, y);
    go.AddComponent<Collider2D>().radius = radius;
    go.AddComponent<T>();
    return go;
}

// GameManager's Start copies these arrays into its static coords and minimapCoords on the first
// frame. The two floor points match the two elevators, and the first minimap point matches the
// minimap camera's start.
GameManager manager = Obj("GameManager").AddComponent<GameManager>();
manager.floorCoords = new[] { new Vector2(0, -4), new Vector2(0, 50) };
manager.floorMinimapCoords = new[] { new Vector2(100, 0), new Vector2(100, 50) };
GameManager.desintegrator = 1;

// The radio is inactive, so Engine.Step runs none of RadioController's methods.
GameObject radio = Obj("Radio");
radio.AddComponent<RadioController>();
radio.SetActive(false);
GameObject player = Obj("Player", tag: "Player");
player.AddComponent<PlayerMovement>().speed = 5;
player.AddComponent<PlayerShoot>().radio = radio;
player.AddComponent<AudioSource>();
player.AddComponent<Rigidbody2D>();
// This is the player's circle, with radius 0.5 by default; it is used for contact distances and
// sent as the collider in each message.
Collider2D body = player.AddComponent<Collider2D>();
player.AddComponent<Boots>();
GameObject mainCamera = Obj("Main Camera", tag: "MainCamera");
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<CameraMovement>();
Obj("Minimap Camera", 100, 0).AddComponent<MinimapController>();

// The contact range is radius 2 plus 0.5: walking right at 0.5 per frame from the origin, the
// player touches the room while x lies between 1.5 and 6.5.
GameObject room = Trigger<RoomScript>("Room", 4, 0, 2);
Light roomLight = Obj("Room Light", 4, 0, parent: room.transform).AddComponent<Light>();
GameObject alarm = Trigger<Alarm>("Alarm", 8, -4, 1);
alarm.AddComponent<AudioSource>();
Obj("Flash", 8, -4, parent: alarm.transform).AddComponent<Animator>();
SpriteRenderer bar = Obj("Hacking Bar").AddComponent<SpriteRenderer>();
bar.gameObject.AddComponent<LoadingBarScript>();

GameObject enemy = Obj("Guard", 10, 6, "Enemy");
enemy.layer = LayerMask.NameToLayer("Enemy");
enemy.AddComponent<Animator>();
enemy.AddComponent<Rigidbody2D>();
enemy.AddComponent<Collider2D>();
enemy.AddComponent<Enemy>();
EnemyAI patrol = enemy.AddComponent<EnemyAI>();
patrol.speed = 1;
patrol.waypoints = new List<Vector2> { new Vector2(10, 6), new Vector2(14, 6) };
GameObject wall = Obj("Wall", 6, -10);
wall.layer = LayerMask.NameToLayer("Wall");
wall.AddComponent<Collider2D>();

GameObject[] elevators = { Trigger<Elevator>("Elevator", 0, -4, 1), Trigger<Elevator>("Elevator 1", 0, 50, 1) };
elevators[1].GetComponent<Elevator>().level = 1;
foreach (GameObject elevator in elevators) {
    Obj("Elevator Light", 0, 0, parent: elevator.transform).AddComponent<Light>();
}
GameObject terminal = Trigger<FinalTerminal>("Final Terminal", -6, -4, 1);
SpriteRenderer bubble = Obj("SpeachBubble", -6, -3, parent: terminal.transform).AddComponent<SpriteRenderer>();
bubble.enabled = false;
GameObject[] triggers = { room, alarm, elevators[0], elevators[1], terminal, Trigger<Exit>("Exit", -6, -8, 1) };

// Each value is read after every frame. Floor is 1 above y 25, which lies between the heights of
// the two floors, -4 and 50.
var watched = new (string label, Func<object> value)[] {
    ("room light on", () => roomLight.enabled),
    ("alert on", () => EnemyAI.isOnAlert),
    ("hacking bar shown", () => bar.enabled),
    ("alarm shown", () => alarm.activeSelf),
    ("floor", () => player.transform.position.y > 25 ? 1 : 0),
    ("minimap point", () => (MinimapController.center.x, MinimapController.center.y)),
    ("enemies left", () => UnityEngine.Object.FindObjectsOfType<Enemy>().Length),
    ("final terminal done", () => GameManager.done),
    ("speech bubble shown", () => bubble.enabled),
    ("loaded scene", () => Application.loadedLevelName),
};
object[] seen = new object[watched.Length];
// Holds the triggers touched last frame, so that a new contact (Enter) can be told from a
// continued one (Stay) and one Exit is sent on leaving.
HashSet<GameObject> inside = new HashSet<GameObject>();
int frame = 0;

// One frame: the contacts of the player's circle, the engine's step, then what changed.
void Frames(int count) {
    for (int i = 0; i < count; i++) {
        foreach (GameObject trigger in triggers.Where(t => t.activeSelf)) {
            bool touching = Vector2.Distance(trigger.transform.position, player.transform.position) < trigger.GetComponent<Collider2D>().radius + body.radius;
            // The terminal is a solid body: it gets OnCollisionStay2D on every touching frame and
            // never gets an enter or exit.
            if (trigger == terminal) {
                if (touching) {
                    trigger.SendMessage("OnCollisionStay2D", new Collision2D { collider = body });
                }
            } else if (touching || inside.Contains(trigger)) {
                // inside.Add runs only when touching and returns true on the first such frame,
                // giving Enter once and then Stay. A trigger that reaches this line untouched was
                // inside, so it gets Exit and is dropped.
                trigger.SendMessage(!touching ? "OnTriggerExit2D" : inside.Add(trigger) ? "OnTriggerEnter2D" : "OnTriggerStay2D", body);
                if (!touching) {
                    inside.Remove(trigger);
                }
            }
        }
        // Contacts go out before the step, so their handlers see this frame's pressed keys, which
        // Step clears at its end.
        Engine.Step(0.1f);
        frame++;
        for (int w = 0; w < watched.Length; w++) {
            object value = watched[w].value();
            // Frame 1 prints every value as a baseline; later frames print only changes, at 0.1 s
            // per frame.
            if (frame == 1 || !Equals(value, seen[w])) {
                Console.WriteLine($"{frame * 0.1f,5:0.0}s  {watched[w].label}: {value}");
            }
            seen[w] = value;
        }
    }
}

void Walk(float horizontal, float vertical, int count) {
    Engine.Axes(horizontal, vertical);
    Frames(count);
    Engine.Axes(0, 0);
}

Walk(1, 0, 16);                          // through the room, to (8, 0)
Walk(0, 1, 8);                           // near the guard at full speed: heard
Walk(0, -1, 15);                         // down to the alarm
// Hold replaces the whole held set: Hold(LeftShift) below releases E, and Hold() releases all
// keys.
Engine.Hold(KeyCode.E, KeyCode.LeftShift);
Frames(40);                              // hack it, sneaking so the guard can't hear
Engine.Hold(KeyCode.LeftShift);
Walk(-1, 0, 30);                         // sneak to the elevator
Engine.Hold();
Engine.Press(KeyCode.E);
Frames(1);                               // up a floor
Engine.Press(KeyCode.R);
Frames(1);                               // and back down
Engine.Press(KeyCode.Alpha1);
Frames(1);
// ScreenToWorldPoint adds the camera's position, so this point maps back to the guard's position
// at the moment of the click.
Engine.Click((Vector2)(enemy.transform.position - mainCamera.transform.position));
Frames(6);                               // the desintegrator at the guard
// Back on floor 0 at (0, -4), ten full-speed frames reach (-5, -4), which is 1 from the terminal
// and inside its 1.5 contact range.
Walk(-1, 0, 10);                         // to the final terminal
Engine.Hold(KeyCode.E);
Frames(1);
Engine.Hold();
Walk(0, -1, 7);                          // into the exit
