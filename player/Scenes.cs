/*
 * Registers every scene builder under the name the scripts pass to LoadScene, and each registered
 * build prints "scene" and the name before running. The menu, opening, tutorial and ending are
 * chained through ChangeScene targets: Opening leads to Tutorial, Tutorial to Level_1.1_Scene,
 * that to Level_1_Scene, and Ending back to MainMenuScene. Buttons are wired to public methods of
 * scripts made in the same builder, and fields are filled by name once the objects they point to
 * exist. Pruebas lays test scripts side by side with minimal partners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The scenes the scripts name, built in code as Unity would load them: the splash, the menu, the
/// story scenes, the five matches and the test scene. Registered under their own names, so the
/// scripts' own LoadScene calls build them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This must run before Host.Load, because the first scene is looked up by name.
    /// </summary>
    public static void RegisterAll()
    {
        Add("Intro", Intro);
        Add("MainMenuScene", MainMenuScene);
        Add("Opening", Opening);
        Add("Tutorial", Tutorial);
        // This scene holds only a ChangeScene aimed at Level_1_Scene; the Tutorial scene points
        // here.
        Add("Level_1.1_Scene", () => Obj("ChangeScene").With<ChangeScene>("nameScene", "Level_1_Scene"));
        Add("Ending", Ending);
        Add("Pruebas", Pruebas);
        for (int level = 1; level <= 5; level++)
        {
            // A for-loop variable is shared by all iterations, so without this copy every lambda
            // would see 6 after the loop. With it, Level_3_Scene runs Match.Build(3).
            int nivel = level;
            Add($"Level_{nivel}_Scene", () => Match.Build(nivel));
        }
    }

    private static void Add(string name, Action build)
    {
        // The wrapper prints "scene " plus the name, then builds, each time the scene loads.
        Host.Register(name, () =>
        {
            Console.WriteLine("scene " + name);
            build();
        });
    }

    private static void Intro()
    {
        Obj("IntroAlvaVik").With<IntroAlvaVik>();
    }

    private static void MainMenuScene()
    {
        // The same two textures go to every menu item and cursor script.
        Texture2D normal = Texture("normalCursor"), hand = Texture("handCursor");
        Obj("GuardarCargar").With<GuardarCargar>();
        Obj("CursorMenu").With<SetCursorMenuActive>("normalCursor", normal);

        GameObject canvas = UI("Canvas");
        // This Animator has no fields set; it is stored in MainMenu's MainMenuOlas.
        Animator olas = Obj("Olas", canvas).With<Animator>();
        GameObject menuObject = Obj("MainMenu");
        menuObject.Add<AudioSource>();
        MainMenu menu = menuObject.Add<MainMenu>();

        GameObject play = MenuItem<MenuMouseJugar>("PlayButton", canvas, normal, hand);
        play.Click((menu, "Mostrar_BotonJugar"));
        play.With<DefaultCursorReturn>("normalCursor", normal);
        // The play menu is an inactive child of the play button, with two labels and two buttons.
        GameObject playMenu = UI("playMenu", play, false);
        UI("NUEVO JUEGO", playMenu).Add<Text>().text = "NUEVO JUEGO";
        UI("CONTINUAR", playMenu).Add<Text>().text = "CONTINUAR";
        GameObject nuevo = UI("btnNuevoJuego", playMenu);
        // Each click target is a script added to the same object in the argument.
        nuevo.Click((nuevo.Add<nuevoJuegoScript>(), "NuevaPartida"));
        GameObject continuar = UI("btnContinuar", playMenu);
        continuar.Click((continuar.Add<continuarScript>(), "ContinuarPartida"));
        // The warning starts inactive, with its Si and No buttons inside.
        GameObject advertencia = UI("Advertencia", playMenu, false);
        GameObject si = UI("Si", advertencia);
        si.Click((si.Add<ConfirmarSiScript>(), "OpcionSi"));
        GameObject no = UI("No", advertencia);
        no.Click((no.Add<ConfirmarNoScript>(), "OpcionNo"));

        MenuItem<MenuMouseAyuda>("HelpButton", canvas, normal, hand).Click((menu, "Mostrar_BotonAyuda"));
        MenuItem<MenuMouseCreditos>("CreditsButton", canvas, normal, hand).Click((menu, "Mostrar_BotonCreditos"));
        MenuItem<MenuMouseSalir>("ExitButton", canvas, normal, hand).Click((menu, "Mostrar_BotonSalir"));

        GameObject ayuda1 = UI("Ayuda1", canvas, false);
        Ayuda1 hint1 = ayuda1.With<Ayuda1>("Animayuda1", ayuda1.Add<Animator>());
        UI("btnHelp4", ayuda1).Click((menu, "Help4"));
        GameObject ayuda2 = UI("Ayuda2", canvas, false);
        Ayuda2 hint2 = ayuda2.With<Ayuda2>("Animayuda2", ayuda2.Add<Animator>());
        UI("btnHelp3", ayuda2).Click((menu, "Help3"));
        GameObject creditos = UI("Creditos", canvas, false);
        GameObject help1 = UI("buttonHelp1", canvas);
        // Listeners run in order: menu.Help1, then hint1.AnimHelp1. help2 likewise calls
        // menu.Help2, then Ayuda2's method of the same name.
        help1.Click((menu, "Help1"), (hint1, "AnimHelp1"));
        GameObject help2 = UI("buttonHelp2", canvas);
        help2.Click((menu, "Help2"), (hint2, "AnimHelp1"));

        // Set runs once every object exists. Each even entry is cast to a field name and the next
        // entry is its value.
        Set(menu, "buttonHelp1", help1, "buttonHelp2", help2, "PlayMenu", playMenu, "Ayuda1", ayuda1,
            "Ayuda2", ayuda2, "Creditos", creditos, "MainMenuOlas", olas, "ola", Clip("ola"));

        GameObject discos = Obj("DiscoContenedor");
        // Disco1 to Disco4 get MeshRenderers that start disabled.
        for (int i = 1; i <= 4; i++) Obj("Disco" + i, discos).Add<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// Every menu item gets an AudioSource, its own mouse script T, and a CursorPersonalizado
    /// holding both textures.
    /// </summary>
    private static GameObject MenuItem<T>(string name, GameObject canvas, Texture2D normal, Texture2D hand) where T : MonoBehaviour, new()
    {
        GameObject item = UI(name, canvas);
        item.Add<AudioSource>();
        item.Add<T>();
        item.With<CursorPersonalizado>("normalCursor", normal, "handCursor", hand);
        return item;
    }

    private static void Opening()
    {
        UI("Canvas");
        CtrlOpening opening = Obj("CtrlOpening").With<CtrlOpening>("nextUI", Prefab("nextUI"));
        // Fields openingS1 to openingS17 each get their own prefab of the same name.
        for (int i = 1; i <= 17; i++) Set(opening, "openingS" + i, Prefab("openingS" + i));
        Obj("ChangeScene").With<ChangeScene>("nameScene", "Tutorial");
    }

    private static void Tutorial()
    {
        UI("Canvas");
        TutoScript tuto = Obj("TutoScript").With<TutoScript>("nextUI", Prefab("nextUI"), "backUI", Prefab("backUI"));
        // The :000 format pads the number, so page 7 is Tuto007 and its click calls GoToTuto008.
        // Page 15 calls TutoReturnMenu instead.
        for (int n = 1; n <= 15; n++)
        {
            GameObject page = Prefab($"Tuto{n:000}");
            page.Click((tuto, n < 15 ? $"GoToTuto{n + 1:000}" : "TutoReturnMenu"));
            Set(tuto, $"Tuto{n:000}", page);
        }
        // FillTuto is assigned directly, to a SpriteRenderer on a separate object.
        Obj("PutOpacity").With<PutOpacity>().FillTuto = Obj("FillTuto").Add<SpriteRenderer>();
        Obj("ChangeScene").With<ChangeScene>("nameScene", "Level_1.1_Scene");
    }

    private static void Ending()
    {
        // The ending music's AudioSource holds its clip but starts disabled.
        AudioSource music = UI("Canvas").Add<AudioSource>();
        music.clip = Clip("endingMusic");
        music.enabled = false;
        EndingScript ending = Obj("EndingScript").With<EndingScript>();
        // Fields endingImg1 to endingImg4 each get their own prefab.
        for (int i = 1; i <= 4; i++) Set(ending, "endingImg" + i, Prefab("endingImg" + i));
        Obj("ChangeScene").With<ChangeScene>("nameScene", "MainMenuScene");
    }

    /// <summary>The scripts that belong to no game scene, side by side.</summary>
    private static void Pruebas()
    {
        // This camera has no AudioSources or orthographic size set, unlike a match's.
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        camera.Add<Camera>();
        GameObject mover = Obj("move");
        mover.Add<move>();
        Obj("movePlayer").With<movePlayer>("fast", 3f);
        GameObject flipper = Obj("movePlayer1");
        flipper.With<movePlayer1>("fast", 3f, "R", flipper.Add<SpriteRenderer>());
        GameObject walker = Obj("CharacterMotion");
        walker.Add<Animator>();
        walker.Add<CharacterMotion>();
        Obj("moveEnemy").Add<moveEnemy>();
        GameObject bar = UI("HealthBar");
        ((RectTransform)bar.transform).sizeDelta = new Vector2(175, 175);
        bar.Add<HealthBar>();

        GameObject father = Obj("Father").At(2, 2);
        GameObject joiner = Obj("Join");
        // Join goes on layer 9 and Water on layer 4.
        joiner.layer = 9;
        GameObject water = Obj("Water");
        water.layer = 4;
        water.Collider();
        joiner.Add<Rigidbody2D>();
        joiner.Collider();
        joiner.With<Join>("Father", father);
        Obj("Player", null, "Player").Collider();
        // Follow trails the "move" object at offset (0, 1, -10).
        camera.With<Follow>("target", mover.transform, "offset", new Vector3(0, 1, -10));

        GameObject strip = Obj("Parallax");
        List<SpriteRenderer> pieces = new List<SpriteRenderer>();
        for (int i = 0; i < 3; i++)
        {
            SpriteRenderer piece = Obj("piece" + i, strip).Add<SpriteRenderer>();
            // Three 4-by-2 sprites, in list order, go to SpriteCycle.
            piece.sprite = Sprite("strip" + i, 4, 2);
            pieces.Add(piece);
        }
        strip.With<SpriteCycle>("spriteRenderers", pieces);
        strip.With<SpriteCycleParallax>("factor", new Vector2(0.5f, 0.5f));

        GameObject ic = Obj("IC");
        GameObject icOther = Obj("ICOther");
        ic.Collider();
        ic.With<IC>("ObtainColl", icOther.Collider());
        GameObject ignore = Obj("IgnoreCollision");
        Collider2D primary = ignore.Collider();
        // othersColliders holds a single collider, on IgnoreOther.
        ignore.With<IgnoreCollision>("colliderprimary", primary, "othersColliders", new[] { Obj("IgnoreOther").Collider() });

        GameObject puck = Obj("Puck");
        GameObject enemy = Obj("Enemigo");
        // This Enemigo starts disabled with only the puck body set; CompareVelocity sits beside
        // it.
        enemy.With<Enemigo>("discoCuerpoRigido", puck.Add<Rigidbody2D>()).enabled = false;
        enemy.Add<CompareVelocity>();
        GameObject life = Obj("Vida");
        life.Add<vida>();
        life.Add<Obtener_vida>();

        GameObject boom = Obj("SoundBoom");
        boom.Add<AudioSource>();
        boom.Add<AudioSource>();
        // SoundBoom gets two AudioSources and SoundBoom1 gets one.
        boom.Add<SoundBoom>();
        GameObject boom1 = Obj("SoundBoom1");
        boom1.Add<AudioSource>();
        boom1.Add<SoundBoom1>();
    }
}
