/*
 * Play-mode tests drive the cat and owner through axis and button input and advance time in fixed
 * frame steps, then check positions, animator flags, colours, health, room numbers, sprites and
 * the loaded scene index. Each test builds its own scene objects through the shared helpers. It
 * then interleaves input or messages with frames in the order the assertions depend on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void AxisMovesWithinRangeFacingTheWayRunAndEventsStopAndResume()
    {
        // At 1 axis for 0.5 s the cat reaches x = 2, a speed of 4 units per second. The next full
        // second would give 6, so the asserted 5 shows a clamp at x = 5.
        GameObject cat = Player("Cat", 0f, 1f);
        Transform transform = cat.transform;
        Input.SetAxis("CatMovement", 1f);
        World.Frame(0.5f);
        Assert.Equal(2f, transform.position.x);
        Assert.True(Flag(cat, "Run"));
        World.Frame(1f);
        Assert.Equal(5f, transform.position.x);
        Assert.Equal(1f, transform.localScale.x);
        // Releasing the axis clears Run but leaves the last facing, so scale stays 1.
        Input.SetAxis("CatMovement", 0f);
        World.Frame(0.5f);
        Assert.False(Flag(cat, "Run"));
        Assert.Equal(1f, transform.localScale.x);

        Input.SetAxis("CatMovement", -1f);
        // While movement and flipping are killed, a left axis neither moves nor mirrors the cat.
        cat.SendMessage("KillMovementAndSpriteFlip");
        World.Frame(0.5f);
        Assert.Equal(5f, transform.position.x);
        Assert.Equal(1f, transform.localScale.x);
        // RegainMovement restores both here: 0.5 s at speed 4 moves 5 to 3, and scale flips to -1.
        cat.SendMessage("RegainMovement");
        World.Frame(0.5f);
        Assert.Equal(3f, transform.position.x);
        Assert.Equal(-1f, transform.localScale.x);
    }

    [Fact]
    public void ObjectInReachTurnsRedAndTakesItsOwnButtonsHitOutOfReachGreen()
    {
        Manager(5);
        GameObject cat = Player("Cat", 0f, 1f);
        BreakableObject vase = Breakable("BreakableObject", 0.5f, 3f);
        // The first frame lets reach be detected before any input, so the vase is already red.
        World.Frame(0.1f);
        Assert.Equal(Color.red, vase.GetComponent<SpriteRenderer>().color);
        Input.Press("CatInteract");
        World.Frame(0.1f);
        Assert.Equal(2f, vase.health);
        Assert.True(Flag(cat, "Interact"));

        // Moving the vase to x = 3 puts it out of reach; the later press leaves health at 2.
        vase.transform.position = new Vector3(3f, 0f, 0f);
        World.Frame(0.1f);
        Assert.Equal(Color.green, vase.GetComponent<SpriteRenderer>().color);
        Input.Press("CatInteract");
        World.Frame(0.1f);
        Assert.Equal(2f, vase.health);
    }

    [Fact]
    public void CatsDamageBreaksOnceAndOwnersNegativeDamageRepairsWithinHealthRange()
    {
        GameplayManager manager = Manager(5);
        GameObject cat = Player("Cat", -3f, 1.5f);
        GameObject owner = Player("Owner", 3f, -1.5f);
        BreakableObject vase = Breakable("BreakableObject", 0f, 2f);
        World.Frame(0.1f);
        // Traced with damage 1.5 from health 2: 2, 0.5, then clamped at 0. The third hit must not
        // count a second break, so nBroken stays 1.
        vase.Hit(cat);
        vase.Hit(cat);
        vase.Hit(cat);
        Assert.Equal(0f, vase.health);
        Assert.True(Flag(vase.gameObject, "Broken"));
        Assert.Equal("Break", vase.GetComponent<AudioSource>().clip.name);
        Assert.True(vase.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, manager.nBroken);
        Assert.False(Flag(cat, "fixed"));

        // The owner's -1.5 raises 0 to 1.5, still Broken. The next hit clamps 3 down to the
        // maximum of 2, which clears Broken and decrements nBroken.
        vase.Hit(owner);
        Assert.True(Flag(vase.gameObject, "Broken"));
        vase.Hit(owner);
        Assert.Equal(2f, vase.health);
        Assert.False(Flag(vase.gameObject, "Broken"));
        Assert.Equal(0, manager.nBroken);
        Assert.True(Flag(cat, "fixed"));
    }

    [Fact]
    public void RoomsReportOnlyTheCatAndTheOwner()
    {
        GameplayManager manager = Manager(5);
        World.Set(Make("Room1", 0f, 0f, 10f, 4f).AddComponent<RoomScript>(), "roomID", 1);
        World.Set(Make("Room2", 0f, 10f, 10f, 4f).AddComponent<RoomScript>(), "roomID", 2);
        Player("Cat", 0f, 1f);
        // The owner and a breakable both stand in Room2, yet only the owner's room is recorded.
        Player("Owner", 0f, -1f).transform.position = new Vector3(0f, 10f, 0f);
        Breakable("BreakableObject", 0f, 1f).transform.position = new Vector3(0f, 10f, 0f);
        World.Frame(0.1f);
        Assert.Equal(1, manager.catRoom);
        Assert.Equal(2, manager.ownerRoom);
    }

    [Fact]
    public void CatWinsOnceWhenBothShareARoomWhileABreakIsUnderWay()
    {
        GameplayManager manager = Manager(5);
        GameObject cat = Player("Cat", 0f, 1f);
        // With the rooms different, a break in progress gives no win. Clearing the break before
        // the rooms match also gives no win, so both conditions must hold in the same frame.
        manager.ownerRoom = 2;
        cat.SendMessage("SetIsBreakingTrue");
        World.Frame(0.1f);
        manager.ownerRoom = 0;
        cat.SendMessage("SetIsBreakingFalse");
        World.Frame(0.1f);
        Assert.Equal(0, ActiveScene());

        cat.SendMessage("SetIsBreakingTrue");
        World.Frame(0.1f);
        // A second frame with the same condition must not award again: catScore stays 1 after
        // scene 3 loads.
        World.Frame(0.1f);
        Assert.Equal(3, ActiveScene());
        Assert.Equal(1, Object.FindObjectOfType<ScoreKeeper>().catScore);
    }

    [Fact]
    public void OwnerWinsWhenTheBrokenCountReachesTheLimit()
    {
        // The limit is 2, so one break keeps scene 0 and the second loads scene 4.
        Manager(2);
        GameObject cat = Player("Cat", 0f, 1f);
        BreakableObject vase = Breakable("BreakableObject", 3f, 1f);
        BreakableObject plant = Breakable("BreakableObject", -3f, 1f);
        World.Frame(0.1f);
        vase.Hit(cat);
        World.Frame(0.1f);
        Assert.Equal(0, ActiveScene());
        plant.Hit(cat);
        World.Frame(0.1f);
        Assert.Equal(4, ActiveScene());
        Assert.Equal(1, Object.FindObjectOfType<ScoreKeeper>().ownerScore);
    }

    [Fact]
    public void ScoreSurvivesSceneLoadsAndShows()
    {
        ScoreKeeper keeper = new GameObject("ScoreKeeper").AddComponent<ScoreKeeper>();
        World.Frame(0.1f);
        keeper.catScore = 1;
        // A second ScoreKeeper added before the load is removed, while the first keeps catScore
        // across the scene change.
        GameObject second = new GameObject("ScoreKeeper");
        second.AddComponent<ScoreKeeper>();
        SceneManager.LoadScene(3);
        World.Frame(0.1f);
        Assert.Null(second.GetComponent<ScoreKeeper>());
        Text text = new GameObject("Score").AddComponent<Text>();
        text.gameObject.AddComponent<ScoreDisplay>();
        World.Frame(0.1f);
        // The display format is "Cat <catScore> - <ownerScore> Owner".
        Assert.Equal("Cat 1 - 0 Owner", text.text);
    }

    [Fact]
    public void StairTakesItsPlayerToThePartnerLandingAndOpensInReach()
    {
        GameObject[] stairs = { Make("Stair1", 0f, 0f, 1f, 2f), Make("Stair2", 0f, 10f, 1f, 2f) };
        for (int i = 0; i < 2; i++)
        {
            stairs[i].AddComponent<SpriteRenderer>();
            // Each stair's partner is the other one (index 1 - i), so using either landing leads
            // to the other.
            World.Set(stairs[i].AddComponent<Stair>(), "open", new Sprite { name = "open" }, "closed", new Sprite { name = "closed" }, "partnerTransform", stairs[1 - i].transform);
        }
        GameObject cat = Player("Cat", 0f, 1f);
        cat.transform.position = new Vector3(0f, 0f, 2f);
        World.Frame(0.1f);
        Assert.Equal("open", stairs[0].GetComponent<SpriteRenderer>().sprite.name);
        // The owner's button must not move the cat.
        Input.Press("OwnerInteract");
        World.Frame(0.1f);
        Make("Box");
        Input.Press("CatInteract");
        World.Frame(0.1f);
        // The cat lands 0.5 above the partner's y of 10 and keeps its z of 2.
        Assert.Equal(new Vector3(0f, 10.5f, 2f), cat.transform.position);
        World.Frame(0.1f);
        Assert.Equal("closed", stairs[0].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("open", stairs[1].GetComponent<SpriteRenderer>().sprite.name);

        Player("Owner", 0f, -1f).transform.position = new Vector3(0f, 10f, 0f);
        World.Frame(0.1f);
        // With the cat gone, Stair2 stays open because the owner now stands in its reach.
        cat.transform.position = new Vector3(5f, 10f, 2f);
        World.Frame(0.1f);
        Assert.Equal("open", stairs[1].GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void BrokenTvKeepsTheCatStillAndStartsTheOwnersTvKill()
    {
        Manager(5);
        GameObject cat = Player("Cat", -3f, 5f);
        GameObject owner = Player("Owner", 3f, -1f);
        BreakableObject tv = Breakable("TV", 0f, 2f);
        World.Frame(0.1f);
        // Before the TV breaks, killing and regaining movement restores canMove.
        cat.SendMessage("KillMovementAndSpriteFlip");
        cat.SendMessage("RegainMovementAndSpriteFlip");
        Assert.True(cat.GetComponent<Movement>().canMove);
        tv.Hit(cat);
        // After the cat breaks the TV, the regain message no longer restores movement, and the
        // owner's TVKill flag is set.
        cat.SendMessage("KillMovementAndSpriteFlip");
        cat.SendMessage("RegainMovementAndSpriteFlip");
        Assert.False(cat.GetComponent<Movement>().canMove);
        Assert.True(Flag(owner, "TVKill"));

        tv.gameObject.SendMessage("PlayTVDeathSound");
        Assert.Equal("TVDeath", tv.GetComponent<AudioSource>().clip.name);
    }
}
