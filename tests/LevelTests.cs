/*
 * Tests of the level's lights, the elevator with the minimap, the security camera's sweep, and the
 * win that needs the terminal before the exit. Each test builds on the scene that Level empties,
 * delivers contacts with Touch and checks the objects that the scripts change.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Level {

    /// <summary>
    /// The holder has no Light of its own, so a GetComponentInChildren lookup on it reaches the
    /// child's Light.
    /// </summary>
    static Light Lit<T>(GameObject holder) where T : MonoBehaviour, new() {
        holder.AddComponent<T>();
        return Obj("Light", parent: holder.transform).AddComponent<Light>();
    }

    /// <summary>
    /// The guard's contact, with the Enemy tag, must leave the light off; only the player's contact
    /// turns it on.
    /// </summary>
    [Fact]
    public void DoorLightComesOnAtThePlayersFirstContact() {
        GameObject door = Obj("Door");
        Light light = Lit<DoorScript>(door);
        GameObject guard = Obj("Guard", tag: "Enemy");
        guard.AddComponent<Collider2D>();
        Steps(1);
        Touch(door, "OnTriggerEnter2D", guard);
        Assert.False(light.enabled);
        Touch(door, "OnTriggerEnter2D", Player());
        Assert.True(light.enabled);
    }

    /// <summary>
    /// One step runs the script's Start before any contact, and the light is expected to be off
    /// after it.
    /// </summary>
    [Fact]
    public void RoomLightIsOnWhileThePlayerIsInside() {
        GameObject room = Obj("Room");
        Light light = Lit<RoomScript>(room);
        GameObject player = Player();
        Steps(1);
        Assert.False(light.enabled);
        Touch(room, "OnTriggerEnter2D", player);
        Assert.True(light.enabled);
        Touch(room, "OnTriggerExit2D", player);
        Assert.False(light.enabled);
    }

    /// <summary>
    /// The first step runs GameManager's Start, which copies floorCoords into GameManager.coords
    /// before any elevator is used.
    /// </summary>
    [Fact]
    public void ElevatorTakesThePlayerUpWithEAndDownWithRAndTheMinimapFollows() {
        GameManager manager = Obj("GameManager").AddComponent<GameManager>();
        manager.floorCoords = new[] { new Vector2(0, 0), new Vector2(0, 50) };
        manager.floorMinimapCoords = new[] { new Vector2(100, 0), new Vector2(100, 50) };
        Transform minimap = Obj("Minimap").AddComponent<MinimapController>().transform;
        minimap.position = new Vector3(100, 0, -10);
        GameObject ground = Obj("Elevator");
        Light light = Lit<Elevator>(ground);
        GameObject upstairs = Obj("Elevator 1");
        Lit<Elevator>(upstairs);
        upstairs.GetComponent<Elevator>().level = 1;
        GameObject player = Player();
        Steps(1);
        Assert.False(light.enabled);

        Touch(ground, "OnTriggerEnter2D", player);
        Assert.True(light.enabled);
        // E is pressed before the contact so that the stay handler sees it down; the step after
        // the contact clears the press.
        Engine.Press(KeyCode.E);
        Touch(ground, "OnTriggerStay2D", player);
        Steps(1);
        Assert.Equal(new Vector3(0, 50, 100), player.transform.position);
        // The minimap keeps its z of -10 because MinimapController.Update replaces only x and y.
        Assert.Equal(new Vector3(100, 50, -10), minimap.position);
        Touch(ground, "OnTriggerExit2D", player);
        Assert.False(light.enabled);

        Engine.Press(KeyCode.R);
        Touch(upstairs, "OnTriggerStay2D", player);
        Steps(1);
        Assert.Equal(new Vector3(0, 0, 100), player.transform.position);
        Assert.Equal(new Vector3(100, 0, -10), minimap.position);
    }

    /// <summary>
    /// Steps are 0.25 s long, so the one-second wait at each end shows as four equal entries in the
    /// string.
    /// </summary>
    [Fact]
    public void SecurityCameraSweepsBetweenItsLimitsWaitingAtEachEnd() {
        CameraAnimation cctv = Obj("CCTV").AddComponent<CameraAnimation>();
        cctv.rotStart = 10;
        cctv.rotEnd = 20;
        cctv.speed = 10;
        cctv.waitingTime = 1;
        string angles = "";
        for (int i = 0; i < 22; i++) {
            Steps(1, 0.25f);
            angles += System.MathF.Round(cctv.transform.rotation.eulerAngles.z) + " ";
        }
        Assert.Equal("12 12 12 12 14 14 14 14 16 18 16 16 16 16 14 12 14 14 14 14 16 18 ", angles);
    }

    /// <summary>
    /// The exit contact comes first, while done is false, and must load nothing; the same contact
    /// after the terminal's E contact loads WinScene.
    /// </summary>
    [Fact]
    public void FinalTerminalSetsDoneAndOnlyThenTheExitLoadsWinScene() {
        GameObject player = Player();
        GameObject exit = Obj("Exit");
        exit.AddComponent<Exit>();
        GameObject terminal = Obj("Terminal");
        terminal.AddComponent<FinalTerminal>();
        SpriteRenderer bubble = Obj("SpeachBubble", parent: terminal.transform).AddComponent<SpriteRenderer>();
        bubble.enabled = false;
        Collision2D contact = new Collision2D { collider = player.GetComponent<Collider2D>() };
        Touch(exit, "OnTriggerEnter2D", player);
        // Without E held, the terminal contact changes nothing.
        terminal.SendMessage("OnCollisionStay2D", contact);
        Assert.False(GameManager.done);
        Assert.Null(Application.loadedLevelName);

        Engine.Hold(KeyCode.E);
        terminal.SendMessage("OnCollisionStay2D", contact);
        Assert.True(GameManager.done);
        Assert.True(bubble.enabled);
        Touch(exit, "OnTriggerEnter2D", player);
        Assert.Equal("WinScene", Application.loadedLevelName);
    }
}
