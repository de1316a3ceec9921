/*
 * Exercises the NPC chat in the Level scene: its colour by the player's distance, starting a chat
 * by click or by the player's trigger entry, letters typed out over time, paging with Fire1, the
 * shop page, the player's controllers while chatting, the gizmo and the report for a missing chat
 * box. Results are read from the Chat Text GUIText, the chat boxes' GUITexture enabled flags and
 * Engine.drawn.
 */
using UnityEngine;
using Xunit;

public class NpcTests : Play
{
    static string ChatText => Get<GUIText>("Chat Text").text;
    static bool Box(string name) => Get<GUITexture>(name).enabled;

    [Fact]
    public void TheNpcIsGreenNearAndBlackFar()
    {
        Start("Level");
        Assert.Contains("colour RGBA(0.00, 1.00, 0.00, 1.00)", Program.Do("look NPC"));
        Do("move Player 10 0 0");
        Assert.Contains("colour RGBA(0.00, 0.00, 0.00, 1.00)", Program.Do("look NPC"));
    }

    [Fact]
    public void AClickStartsTheChatAndFire1PagesThroughItToTheEnd()
    {
        Start("Level");
        // A chat starts with one letter and gains about one per 0.1 seconds; Fire1 first finishes
        // a page's text and then moves to the next page, here the shop page in its own box; Exit
        // leads to the last page, and Fire1 on that finished page ends the chat with empty text
        // and the three boxes off.
        Do("mouseup NPC");
        Assert.Equal("W", ChatText);
        Assert.False(Shows("Buy"));
        Do("wait 0.1");
        Assert.Equal("We", ChatText);
        Assert.True(Box("Chat Box 0"));
        Do("button Fire1");
        Assert.Equal("Well met, traveller.", ChatText);
        Do("button Fire1", "wait 0.1");
        Assert.Equal("Ca", ChatText);
        Assert.False(Box("Chat Box 0"));
        Assert.True(Box("Shop Chat Box"));
        Click("Exit");
        Assert.Equal("S", ChatText);
        Do("button Fire1");
        Assert.Equal("Safe travels.", ChatText);
        Do("button Fire1");
        Assert.Equal("", ChatText);
        Assert.False(Box("Chat Box 0") || Box("Shop Chat Box") || Box("Chat Box 2"));
        Do("mouseup NPC");
        Assert.Equal("W", ChatText);
    }

    [Fact]
    public void AClickFromAfarStartsNothingAndWalkingAwayEndsTheChat()
    {
        Start("Level");
        // The drawn range is centred on (3, 0, 0) with radius 5, so the player at x 10 is 7 away
        // and its click does nothing, while at the origin it is 3 away and 0.2 seconds type Wel.
        Do("move Player 10 0 0", "mouseup NPC", "wait 0.2");
        Assert.Equal("", ChatText);
        Do("move Player 0 0 0", "mouseup NPC", "wait 0.2");
        Assert.Equal("Wel", ChatText);
        Do("move Player 10 0 0", "wait 0.2");
        Assert.Equal("", ChatText);
        Assert.False(Box("Chat Box 0"));
    }

    [Fact]
    public void WalkingInStartsTheChatAndStopsThePlayersControllersTillItEnds()
    {
        Start("Level");
        // A trigger entered by another collider, here Damage Zone, must not start the chat.
        Engine.Step(() => Engine.Find("NPC").SendMessage("OnTriggerEnter", Get<Collider>("Damage Zone")));
        Assert.Equal("", ChatText);
        Assert.True(Get<CharacterMotor>("Player").enabled);
        Do("enter NPC");
        Assert.Equal("W", ChatText);
        Assert.False(Get<CharacterMotor>("Player").enabled);
        Assert.False(Get<FPSInputController>("Player").enabled);
        Assert.False(Get<MouseLook>("Player").enabled);
        Assert.False(Get<MouseLook>("Main Camera").enabled);
        // The third-person controller stays on while its option is off, and walking out of range
        // re-enables the others.
        Assert.True(Get<ThirdPersonController>("Player").enabled);
        Do("move Player 10 0 0");
        Assert.True(Get<CharacterMotor>("Player").enabled && Get<FPSInputController>("Player").enabled && Get<MouseLook>("Player").enabled);
        Assert.True(Get<MouseLook>("Main Camera").enabled);
    }

    [Fact]
    public void AThirdPersonPlayerIdlesAndItsControllerStops()
    {
        Start("Level");
        // With the third-person option set, the chat stops that controller instead and plays the
        // idle animation.
        Get<NPCchat>("NPC")._Settings._ThirdPersonOptions.usingThirdPersonController = true;
        Do("enter NPC");
        Assert.False(Get<ThirdPersonController>("Player").enabled);
        Assert.Equal("idle", Get<Animation>("Player").playing);
        Do("button Fire1", "button Fire1");
        Click("Exit");
        Do("button Fire1", "button Fire1");
        Assert.Equal("", ChatText);
        Assert.True(Get<ThirdPersonController>("Player").enabled);
    }

    [Fact]
    public void TheShopBuysAndSellsGoldOnItsPage()
    {
        Start("Level");
        Do("mouseup NPC", "button Fire1", "button Fire1");
        // On the 1280 by 720 stub screen the buttons sit at 0.2, 0.4 and 0.6 of the width and 0.8
        // of the height, each 0.18 of the width wide and 0.1 of the height tall.
        Assert.Equal(new Rect(256, 576, 230.4f, 72).ToString(), Drawn("Buy").rect.ToString());
        Assert.Equal(new Rect(512, 576, 230.4f, 72).ToString(), Drawn("Sell").rect.ToString());
        Assert.Equal(new Rect(768, 576, 230.4f, 72).ToString(), Drawn("Exit").rect.ToString());
        Click("Buy");
        Assert.Equal(5, Get<STK_Inventory>("Player_NPC Inventory").gold);
        Click("Sell");
        Assert.Equal(4, Get<STK_Inventory>("Player_NPC Inventory").gold);
        Click("Exit");
        Assert.False(Shows("Buy"));
    }

    [Fact]
    public void AShopOnTheLastPageLeavesToThatPageAndTheChatThenEnds()
    {
        Start("Level");
        // With the shop on page 2, the last one, four Fire1 presses reach it; Exit then shows the
        // last page's text and the chat ends with no exception logged.
        Get<NPCchat>("NPC")._Settings._MerchantOptions.openShopScene = 2;
        Do("mouseup NPC", "button Fire1", "button Fire1", "button Fire1", "button Fire1");
        Click("Exit");
        Assert.Equal("Safe travels.", ChatText);
        Do("button Fire1");
        Assert.Equal("", ChatText);
        Assert.False(Logged("Exception"));
    }

    [Fact]
    public void TheJoysticksHideWhileTheShopTextureShows()
    {
        Start("Level");
        Do("mouseup NPC", "button Fire1", "button Fire1", "wait 0.1");
        Assert.False(Engine.Find("Left Joystick").activeSelf || Engine.Find("Right Joystick").activeSelf);
        Click("Exit");
        Do("wait 0.1");
        Assert.True(Engine.Find("Left Joystick").activeSelf && Engine.Find("Right Joystick").activeSelf);
    }

    [Fact]
    public void ASelectedNpcDrawsItsChatRange()
    {
        Start("Level");
        Do("send NPC OnDrawGizmosSelected");
        Assert.Contains(Engine.drawn, d => d.kind == "WireSphere" && d.text == "(3.00, 0.00, 0.00) radius 5 RGBA(0.00, 1.00, 1.00, 1.00)");
    }

    [Fact]
    public void AnUnassignedChatBoxIsReportedAndTheLevelRuns()
    {
        Start("Level");
        // The added scene is built as Level is, then chat box 2 is emptied; loading it must log
        // the report and still advance the timer to 1.0 after a one-second wait.
        Engine.AddScene("Unassigned", () =>
        {
            Scenes.Level("Level", 1);
            Get<NPCchat>("NPC").chatBoxes[2] = null;
        });
        Do("load Unassigned", "wait 1");
        Assert.True(Logged("NPC Chat: You need to assign a GUITexture for one or more of your chat boxes."));
        Assert.Contains(Engine.drawn, d => d.text.StartsWith("Time: 1.0"));
    }
}
