/*
 * Drives the menu-side scenes through the GameTest helpers and checks scene names, active objects,
 * animator parameters, audio and the save file. Each test loads a scene by name and moves time
 * forward with Frame or Wait. Timed switches are checked on both sides: 3.9 s then 0.2 s more
 * brackets the four-second splash, so a switch that comes too early or too late fails one of the
 * two asserts. Tests about saving write the save file before opening the play menu, so the menu
 * sees that content when its buttons are pressed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The splash, main menu, saving and loading, opening, tutorial, ending.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Only the first level of children is scanned. Nested objects whose names match are not
    /// counted.
    /// </summary>
    private static int Count(string parent, string prefix)
    {
        Transform t = Find(parent).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name.StartsWith(prefix));
    }

    /// <summary>
    /// transform.Find takes a slash-separated path relative to parent, so a child path such as
    /// "Tuto001(Clone)" is looked up by its exact name.
    /// </summary>
    private static bool Has(string parent, string child) => Find(parent).transform.Find(child) != null;

    /// <summary>The menu with its play options shown, as a user reaches them.</summary>
    private static void OpenPlayMenu()
    {
        // Pressing Play makes playMenu active only after about 3 s, as
        // MainMenu_HelpCreditsAndPlayShowTheirPanels checks. The 3.1 s wait here lets callers
        // press btnNuevoJuego or btnContinuar at once.
        Host.Load("MainMenuScene");
        Frame();
        Press("PlayButton");
        Wait(3.1f);
    }

    [Fact]
    public void Splash_LoadsTheMainMenuAfterFourSeconds()
    {
        Host.Load("Intro");
        Wait(3.9f);
        Assert.Equal("Intro", Scene);
        Wait(0.2f);
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void MainMenu_HelpCreditsAndPlayShowTheirPanels()
    {
        Host.Load("MainMenuScene");
        Frame();
        Assert.False(Active("buttonHelp1"));

        Press("HelpButton");
        Assert.True(Active("buttonHelp1") && Active("buttonHelp2"));
        // On the frame of the press, menuEfect is 2. One frame later it is 1.
        Animator waves = Get<Animator>("Olas");
        Assert.Equal(2, waves.GetInteger("menuEfect"));
        Frame();
        Assert.Equal(1, waves.GetInteger("menuEfect"));
        AudioSource sound = Get<AudioSource>("MainMenu");
        // The wave sound starts between 0.9 s and 1.0 s after Help is pressed. The first help
        // panel appears about 2 s after that.
        Wait(0.9f);
        Assert.False(sound.isPlaying);
        Wait(0.1f);
        Assert.True(sound.isPlaying);
        Assert.Equal("ola", sound.clip.name);
        Assert.False(Active("Ayuda1"));
        Wait(2f);
        Assert.True(Active("Ayuda1"));

        Press("buttonHelp1");
        Frame();
        Assert.True(Active("Ayuda2") && !Active("Ayuda1"));
        Assert.Equal(1, Get<Animator>("Ayuda1").GetInteger("help1"));
        Press("btnHelp3");
        Frame();
        Assert.True(Active("Ayuda1") && !Active("Ayuda2"));
        Press("buttonHelp2");
        Frame();
        Assert.True(Active("Ayuda1") && !Active("Ayuda2"));
        Assert.Equal(1, Get<Animator>("Ayuda2").GetInteger("help2"));
        Press("btnHelp4");
        Frame();
        // With Active as the predicate, none of the four panels may be active after btnHelp4.
        Assert.DoesNotContain(new[] { "Ayuda1", "Ayuda2", "Creditos", "playMenu" }, Active);

        Press("CreditsButton");
        // The help buttons go at once when Credits is pressed. Creditos appears between 2.9 s and
        // 3.1 s later.
        Assert.False(Active("buttonHelp1"));
        Wait(2.9f);
        Assert.False(Active("Creditos"));
        Wait(0.2f);
        Assert.True(Active("Creditos"));

        // Help and Play are pressed on the same frame. This shows that Play still hides every help
        // and credits panel.
        Press("HelpButton");
        Press("PlayButton");
        Wait(3.1f);
        Assert.True(Active("playMenu"));
        Assert.False(Active("buttonHelp1") || Active("buttonHelp2") || Active("Creditos"));
    }

    [Fact]
    public void MainMenu_HoverLightsItsDiscAndSetsTheCursor()
    {
        Host.Load("MainMenuScene");
        Frame();
        Assert.True(Cursor.visible);
        Assert.Equal("normalCursor", Cursor.texture.name);

        string[] items = { "PlayButton", "HelpButton", "CreditsButton", "ExitButton" };
        for (int i = 0; i < items.Length; i++)
        {
            Host.MouseEnter(Find(items[i]));
            Assert.True(Get<AudioSource>(items[i]).isPlaying);
            MeshRenderer[] discs = Find("DiscoContenedor").GetComponentsInChildren<MeshRenderer>();
            // The list of enabled disc indices must be exactly {i}. For example, hovering
            // HelpButton (i = 1) lights only the second disc. This assumes DiscoContenedor holds
            // at least four MeshRenderers in that order.
            Assert.Equal(new[] { i }, Enumerable.Range(0, 4).Where(d => discs[d].enabled));
            Assert.Equal("handCursor", Cursor.texture.name);
            Host.MouseExit(Find(items[i]));
            Assert.Equal("normalCursor", Cursor.texture.name);
        }

        // A press while hovering must bring back the normal cursor, even though no MouseExit
        // arrives.
        Host.MouseEnter(Find("PlayButton"));
        Press("PlayButton");
        Assert.Equal("normalCursor", Cursor.texture.name);
    }

    [Fact]
    public void MainMenu_ExitEndsTheProgram()
    {
        Host.Load("MainMenuScene");
        Frame();
        Press("ExitButton");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void NewGame_WithoutSave_SavesAndStartsTheOpening()
    {
        OpenPlayMenu();
        Press("btnNuevoJuego");
        Frame();
        Assert.Equal("Opening", Scene);
        // The save holds the name of the scene to resume. Continue_LoadsTheSavedScene loads
        // whatever name the file contains.
        Assert.Equal("Opening", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void NewGame_WithSave_WarnsThenNoRestoresAndYesResets()
    {
        // Any existing save makes New Game ask for confirmation before overwriting it.
        File.WriteAllText(SaveFile, "Level_3_Scene");
        OpenPlayMenu();
        string[] options = { "NUEVO JUEGO", "CONTINUAR", "btnNuevoJuego", "btnContinuar" };

        Press("btnNuevoJuego");
        Assert.True(Active("Advertencia"));
        // While the warning is shown, both labels and both buttons are hidden. Pressing No brings
        // back all four.
        Assert.DoesNotContain(options, Active);
        Press("Advertencia/No");
        Assert.False(Active("Advertencia"));
        Assert.All(options, o => Assert.True(Active(o)));

        Press("btnNuevoJuego");
        Press("Advertencia/Si");
        Frame();
        Assert.Equal("Opening", Scene);
        Assert.Equal("Opening", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void Continue_LoadsTheSavedScene()
    {
        File.WriteAllText(SaveFile, "Tutorial");
        OpenPlayMenu();
        Press("btnContinuar");
        Frame();
        Assert.Equal("Tutorial", Scene);
    }

    [Fact]
    public void Continue_WithoutSave_StartsTheOpening()
    {
        OpenPlayMenu();
        Press("btnContinuar");
        Frame();
        Assert.Equal("Opening", Scene);
        // Continue without a save goes to Opening like New Game, but it writes no file.
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void GuardarCargar_SecondCopyDestroysItselfAndTheFirstIsKept()
    {
        Host.Load("MainMenuScene");
        Frame();
        GuardarCargar first = GuardarCargar.instance;
        // Reloading the scene creates a second GuardarCargar. Two frames let it run its startup
        // and be removed. Among the roots, the only one holding a GuardarCargar must be the first
        // instance, which survives the reload.
        SceneManager.LoadScene("MainMenuScene");
        Frame();
        Frame();
        Assert.Equal(new[] { first }, Host.Roots.Select(r => r.GetComponent<GuardarCargar>()).Where(g => g != null));
    }

    [Fact]
    public void Opening_ShowsSeventeenSlidesThenTheTutorial()
    {
        // waits[k] is the gap before slide k + 2, so the 16 gaps cover 17 slides. For example,
        // slide 2 comes 2.5 s after slide 1, and slide 3 comes 1 s after that.
        float[] waits = { 2.5f, 1, 2.5f, 2, 2.8f, 6, 2, 2, 1, 1, 1, 1, 5, 1, 2.5f, 10.5f };
        Host.Load("Opening");
        Frame();
        for (int slide = 1; slide <= 17; slide++)
        {
            if (slide > 1) Wait(waits[slide - 2]);
            // Only one slide exists at a time, but nextUI objects pile up, one per slide shown.
            // After slide 3 there are three.
            Assert.Equal(1, Count("Canvas", "openingS"));
            Assert.True(Has("Canvas", $"openingS{slide}(Clone)"));
            Assert.Equal(slide, Count("Canvas", "nextUI"));
        }
        // The last slide stays for 15 s before Tutorial loads.
        Wait(14.9f);
        Assert.Equal("Opening", Scene);
        Wait(0.1f);
        Assert.Equal("Tutorial", Scene);
    }

    [Fact]
    public void Tutorial_EachPageLeadsToTheNextAndTheLastToTheStoryStop()
    {
        Host.Load("Tutorial");
        Frame();
        Assert.True(Has("Canvas", "Tuto001(Clone)") && Has("Canvas", "nextUI(Clone)") && Has("Canvas", "backUI(Clone)"));
        for (int page = 1; page < 15; page++)
        {
            // {page:000} pads to three digits, so page 7 presses "Canvas/Tuto007(Clone)". That
            // page must then be replaced by Tuto008.
            Press($"Canvas/Tuto{page:000}(Clone)");
            Frame();
            Assert.True(Has("Canvas", $"Tuto{page + 1:000}(Clone)"));
            Assert.False(Has("Canvas", $"Tuto{page:000}(Clone)"));
        }
        Press("Canvas/Tuto015(Clone)");
        Frame();
        Assert.Equal("Level_1.1_Scene", Scene);
    }

    [Fact]
    public void Escape_SkipsTheSceneOnlyFromTwoSecondsOn()
    {
        Host.Load("Opening");
        // Escape after 1 s is ignored. After 2 s, Escape jumps to Tutorial, the same scene the
        // timed end reaches.
        Wait(1f);
        Host.Key("escape");
        Frame();
        Assert.Equal("Opening", Scene);
        Wait(1f);
        Host.Key("escape");
        Frame();
        Assert.Equal("Tutorial", Scene);
    }

    [Fact]
    public void Ending_ShowsFourImagesWithMusicThenTheMenu()
    {
        Host.Load("Ending");
        Frame();
        Assert.True(Has("Canvas", "endingImg1(Clone)"));
        AudioSource music = Get<AudioSource>("Canvas");
        // Images change at 3 s, 8 s and 14 s (3 + 5, then + 6), and the menu loads at 19 s (14 +
        // 5). The music starts with the second image.
        Wait(2.9f);
        Assert.False(music.isPlaying);
        Wait(0.1f);
        Assert.True(Has("Canvas", "endingImg2(Clone)") && !Has("Canvas", "endingImg1(Clone)"));
        Assert.True(music.isPlaying);
        Assert.Equal("endingMusic", music.clip.name);
        Wait(5f);
        Assert.True(Has("Canvas", "endingImg3(Clone)") && !Has("Canvas", "endingImg2(Clone)"));
        Wait(6f);
        Assert.True(Has("Canvas", "endingImg4(Clone)") && !Has("Canvas", "endingImg3(Clone)"));
        Wait(4.9f);
        Assert.Equal("Ending", Scene);
        Wait(0.1f);
        Assert.Equal("MainMenuScene", Scene);
    }
}
