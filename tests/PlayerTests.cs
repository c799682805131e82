/*
 * Tests player movement, footstep audio, the following camera, enemy hearing, patrol and chase,
 * and the three shooting gadgets. Each fact builds a small scene with the inherited Level helpers,
 * drives input through Engine, advances time with Steps and then checks positions, component state
 * and the static GameManager and EnemyAI fields. Guard, Patrol, Shooter, Block and Fire are scene
 * helpers shared by several facts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Level {

    [Fact]
    public void PlayerWalksAtSpeedAndSneaksAtHalfWithLeftShift() {
        GameObject player = Player();
        // With axis x = 1, one step of one second puts the player at x = 5; after that, axis y =
        // -1 with LeftShift held moves it only 2.5 down, half the walking distance.
        Engine.Axes(1, 0);
        Steps(1, 1);
        Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
        Engine.Axes(0, -1);
        Engine.Hold(KeyCode.LeftShift);
        Steps(1, 1);
        Assert.Equal(new Vector3(5, -2.5f, 0), player.transform.position);
    }

    [Fact]
    public void BootsStepAtTheVolumeWalkingAnyWayAndAreMutedSneaking() {
        GameObject player = Player();
        player.AddComponent<AudioSource>();
        player.AddComponent<Boots>();
        GameManager.volume = 0.7f;
        // With no axis input yet, the first step must leave the boots silent.
        Steps(1);
        Assert.False(player.audio.isPlaying);
        Engine.Axes(-1, 0);
        Steps(1);
        // Any nonzero axis counts as walking, here leftward, and the step sound takes
        // GameManager.volume of 0.7 as it is.
        Assert.True(player.audio.isPlaying && player.audio.volume == 0.7f);
        Engine.Hold(KeyCode.LeftShift);
        Steps(1);
        Assert.Equal(0, player.audio.volume);
    }

    [Fact]
    public void MainCameraFollowsThePlayerAt200Back() {
        GameObject player = Player(3, 4);
        Transform camera = Obj("Main Camera").AddComponent<CameraMovement>().transform;
        Steps(1);
        // The camera copies the player's x and y but keeps z at -200, even after the player's own
        // z is moved to 100.
        Assert.Equal(new Vector3(3, 4, -200), camera.position);
        player.transform.position = new Vector3(-1, 2, 100);
        Steps(1);
        Assert.Equal(new Vector3(-1, 2, -200), camera.position);
    }

    static GameObject Guard(float x) {
        // The guard carries both the "Enemy" tag and the "Enemy" layer, plus the Animator,
        // Rigidbody2D and Collider2D that Enemy is given alongside.
        GameObject guard = Obj("Guard", x, 0, "Enemy");
        guard.layer = LayerMask.NameToLayer("Enemy");
        guard.AddComponent<Animator>();
        guard.AddComponent<Rigidbody2D>();
        guard.AddComponent<Collider2D>();
        guard.AddComponent<Enemy>();
        return guard;
    }

    [Fact]
    public void EnemyHearsThePlayerAtFullSpeedWithinVolumeTimes5() {
        GameObject player = Player(4.9f, 0);
        Guard(0);
        Engine.Hold(KeyCode.LeftShift);
        Steps(1);
        // Sneaking at 4.9 from the guard raises no alert, while walking raises one at 4.9 but not
        // at 5.1, so the hearing edge lies between those two distances.
        Assert.False(EnemyAI.isOnAlert);
        Engine.Hold();
        player.transform.position = new Vector3(5.1f, 0, 0);
        Steps(1);
        Assert.False(EnemyAI.isOnAlert);
        player.transform.position = new Vector3(4.9f, 0, 0);
        Steps(1);
        Assert.True(EnemyAI.isOnAlert);
    }

    // The waypoints the enemy reaches, in order, starting below the first one.
    static string Patrol(bool retrace) {
        // The player is placed at (50, 50), well away from the patrol route at the origin.
        Player(50, 50);
        GameObject guard = Obj("Guard", 0, -1);
        EnemyAI ai = guard.AddComponent<EnemyAI>();
        ai.speed = 10;
        ai.retrace = retrace;
        ai.waypoints = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1) };
        string reached = "";
        for (int i = 0; i < 40; i++) {
            Steps(1);
            // A waypoint counts as reached within 0.1; with only three waypoints each index is a
            // single digit, so EndsWith compares against the last one recorded and a guard
            // lingering near a point is not logged twice.
            int at = ai.waypoints.FindIndex(w => Vector2.Distance(w, guard.transform.position) < 0.1f);
            if (at >= 0 && !reached.EndsWith(at.ToString())) {
                reached += at;
            }
        }
        return reached;
    }

    [Fact]
    public void EnemyPatrolsItsWaypointsInALoopOrBackAndForth() {
        // Looping gives 0,1,2,0,1 while retracing turns back at the end, giving 0,1,2,1,0,1.
        Assert.StartsWith("01201", Patrol(false));
        // Each Patrol call builds its own player and guard, so the engine is reset between the two
        // runs.
        Engine.Reset();
        Assert.StartsWith("012101", Patrol(true));
    }

    [Fact]
    public void EnemyOnAlertChasesAndCatchesThePlayer() {
        Player(3, 0);
        GameObject guard = Obj("Guard");
        guard.AddComponent<EnemyAI>().waypoints = new List<Vector2> { new Vector2(0, 0), new Vector2(0, 1) };
        EnemyAI.isOnAlert = true;
        Steps(1);
        // With the alert set, the guard's first step heads along x toward the player at (3, 0),
        // not up toward the waypoint at (0, 1).
        Assert.Equal(new Vector2(0.14f, 0), (Vector2)guard.transform.position);
        Assert.Null(Application.loadedLevelName);
        // Fifteen more steps bring the guard onto the player, and the catch loads FailScene.
        Steps(15);
        Assert.Equal("FailScene", Application.loadedLevelName);
    }

    // The player with PlayerShoot and a radio prefab, the main camera over him, and a guard 8 to his
    // right, out of earshot.
    static GameObject Shooter() {
        GameObject player = Player();
        GameObject radio = Obj("Radio");
        radio.AddComponent<RadioController>();
        // The radio starts inactive; a dropped radio is expected to be a separate active copy of
        // it.
        radio.SetActive(false);
        player.AddComponent<PlayerShoot>().radio = radio;
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        Obj("GameManager").AddComponent<GameManager>();
        return Guard(8);
    }

    static GameObject Block(string name, float x, float y, string layer, string tag = "Untagged", Transform parent = null) {
        GameObject block = Obj(name, x, y, tag, parent);
        block.layer = LayerMask.NameToLayer(layer);
        block.AddComponent<Collider2D>();
        return block;
    }

    // Chooses the gadget with its key, then clicks at a point, the screen being centred on the player.
    static void Fire(KeyCode gadget, float x, float y) {
        Engine.Press(gadget);
        Steps(1);
        Engine.Click(new Vector3(x, y, 0));
        Steps(1);
    }

    [Fact]
    public void GadgetsRemoveAnEnemyDestroyACameraAndDropARadio() {
        GameObject guard = Shooter();
        // One of each gadget is put in stock, and the final assertion expects all three used up.
        GameManager.desintegrator = GameManager.disableCamera = GameManager.radio = 1;
        Fire(KeyCode.Alpha1, 8, 0.2f);
        Assert.True(guard.GetComponent<Animator>().GetBool("DieTrig"));
        // DieTrig is set straight away, but the Enemy is only gone after 25 more steps.
        Steps(25);
        Assert.Empty(Object.FindObjectsOfType<Enemy>());

        GameObject cctv = Obj("CCTV", 0, 6);
        cctv.AddComponent<CameraAnimation>();
        // The target is a child of the CCTV object, on the "CCTV" layer and tagged "CameraTarget";
        // hitting it removes the CameraAnimation.
        Block("Target", 0, 6, "CCTV", "CameraTarget", cctv.transform);
        Fire(KeyCode.Alpha2, 0, 6);
        Assert.Empty(Object.FindObjectsOfType<CameraAnimation>());

        Block("Wall", -5, 0, "Wall");
        Fire(KeyCode.Alpha3, -5, 0);
        Steps(1);
        // Only the dropped copy is active; the inactive prefab from Shooter is filtered out.
        Assert.Single(Object.FindObjectsOfType<RadioController>().Where(r => r.gameObject.activeSelf));
        Assert.Equal((0, 0, 0), (GameManager.desintegrator, GameManager.disableCamera, GameManager.radio));
    }

    [Fact]
    public void ShotsThatHitNoTargetOfTheGadgetOrHaveNoneLeftDoNothing() {
        GameObject guard = Shooter();
        GameObject cctv = Obj("CCTV", 0, 6);
        cctv.AddComponent<CameraAnimation>();
        Block("Target", 0, 6, "CCTV", "CameraTarget", cctv.transform);
        // Camera shots are out of stock at this point, so the CCTV survives.
        Fire(KeyCode.Alpha2, 0, 6);
        Assert.Single(Object.FindObjectsOfType<CameraAnimation>());
        GameManager.disableCamera = 1;
        // With a camera gadget now in stock but aimed at the guard, the count stays at 1.
        Fire(KeyCode.Alpha2, 8, 0);
        Fire(KeyCode.Alpha1, 8, 0);
        // The wall at x = 4 lies on the line from the player at the origin to the guard at x = 8;
        // the last shot, with a desintegrator in stock, still leaves DieTrig unset and the count
        // at 1.
        Block("Wall", 4, 0, "Wall");
        Fire(KeyCode.Alpha3, 4, 0);
        GameManager.desintegrator = 1;
        Fire(KeyCode.Alpha1, 8, 0);
        Steps(1);
        Assert.False(guard.GetComponent<Animator>().GetBool("DieTrig"));
        Assert.Empty(Object.FindObjectsOfType<RadioController>().Where(r => r.gameObject.activeSelf));
        Assert.Equal((1, 1, 0), (GameManager.desintegrator, GameManager.disableCamera, GameManager.radio));
    }
}
