/*
 * Builds one complete match scene for a level, from 1 to 5, in a fixed order so that each object
 * is made before the scripts that hold it. The puck's Rigidbody2D, its two health scripts, the
 * countdown Text and both paddle scripts are kept in locals and passed on to the enemy, the liana
 * controls and BeginConter. Prefabs for power-ups, effects, posters and signs hang off the manager
 * scripts as lists or fields. The paddles, their limit points, the goals and the HUD item slots
 * are placed by hand, with the player in the negative-y half and the enemy mirrored above. The
 * ambient life is built last and stands apart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Level_1_Scene .. Level_5_Scene: the table, the puck, both paddles with their limit points, the
/// goals, the HUD, the managers, the power-up and effect prefabs, and the life around the table.
/// The table runs from y -7.5 (the player's goal) to 7.5 (the enemy's).
/// </summary>
public static class Match
{
    /// <summary>
    /// Indexed by nivel - 1, so level 1 gives "astenio" and level 5 gives "tiburon". The entry is
    /// both the enemy's nombreEnemigo and the name of the HUD portrait object. A nivel outside 1..5
    /// throws at the enemy's setup, before any HUD object exists.
    /// </summary>
    private static readonly string[] portraits = { "astenio", "colorette", "cocodrulio", "cefalia", "tiburon" };

    /// <summary>
    /// Each piece is created before whatever refers to it. The disco body goes to Enemigo, the
    /// conteo Text goes to BeginConter, the vida scripts go to the liana controls, and
    /// scriptJugador/scriptEnemigo go to BeginConter.
    /// </summary>
    public static void Build(int nivel)
    {
        // The save helpers are added bare, with no fields set.
        Obj("GuardarCargar").Add<GuardarCargar>();
        Obj("GuardarEscena").Add<GuardarEscena>();

        // At z -10 the camera looks toward z 0, where every other object sits. An orthographic
        // size of 8 shows 8 units above and below centre, which covers the table's -7.5 to 7.5.
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.Add<Camera>().orthographicSize = 8;
        // Of the camera's two AudioSources, only the first is started; the second stays idle.
        camera.Add<AudioSource>().Play();
        camera.Add<AudioSource>();
        // The argument is evaluated first, so the Animator is added before temblarCamara and is
        // the one stored in MoveCameraForHit.
        camera.With<temblarCamara>("MoveCameraForHit", camera.Add<Animator>());

        // The puck, both paddles and their limits.
        GameObject zone = Obj("GameZone");
        // The puck starts just off centre, at (-0.3, 0.3), and carries the Disco tag.
        GameObject disco = Obj("Disco", zone, "Disco").At(-0.3f, 0.3f);
        Rigidbody2D discoBody = disco.Add<Rigidbody2D>();
        disco.Collider();
        disco.Add<AudioSource>();
        disco.Add<AudioSource>();
        // The trail starts disabled.
        disco.Add<TrailRenderer>().enabled = false;
        // Both health scripts live on the puck. They are kept here so that the four liana controls
        // below can read them.
        vida vida = disco.Add<vida>();
        vidaPirates vidaPirates = disco.Add<vidaPirates>();
        // The scale range runs from 0.3 to 0.45 along -7 to 7, just inside both goal lines; the
        // paddles get 0.25 to 0.4 over the same span. A mask value of -1 has every bit set, so
        // mascaraCollider covers all layers.
        disco.With<EscalaBaseTrapecio>("min", 0.3f, "max", 0.45f, "campoinicio", -7f, "campofin", 7f);
        disco.Add<Animator>();
        Obj("MeteoriteFX", disco, null, false);
        GameObject discoOut = Prefab("CartelDiscoOut");
        discoOut.With<DestroyMe>("time", 2f);
        disco.With<Disco>("sonidoDiscoBordes", Clip("bordes"), "sonidoDiscoPak", Clip("pak"),
            "mascaraCollider", new LayerMask { value = -1 }, "cartelDiscoOut", discoOut);

        // The player's paddle sits in its own half, at y -4.09.
        GameObject jugador = Paddle("Jugador", 1.7f, -4.09f);
        // Paddle added an Animator; the player's is switched off while the enemy's stays on.
        jugador.GetComponent<Animator>().enabled = false;
        jugador.Add<SpriteRenderer>().sprite = Sprite("lian");
        // The limit arrays keep the order of the points given, so jugadorLimitesIzq[0] is at
        // (-4.6, -6.5) and [1] at (-3.6, -1.2). The four-point box is passed as its container
        // transform instead.
        Jugador scriptJugador = jugador.With<Jugador>("sonidoAtaque", Clip("ataque"), "gradiente", new Gradient(),
            "limitesContenedor", Limits("LimitesJugador", (0, -1.2f), (0, -6.5f), (-5, -2.5f), (5, 0)).transform,
            "jugadorLimitesIzq", Limits("LimitesJugadorIzq", (-4.6f, -6.5f), (-3.6f, -1.2f)).Children(),
            "jugadorLimitesDer", Limits("LimitesJugadorDer", (4.6f, -6.5f), (3.6f, -1.2f)).Children());
        // tr is the disabled TrailRenderer that Paddle added.
        jugador.With<ScriptTrailPlayer>("Player", jugador, "tr", jugador.GetComponent<TrailRenderer>());

        // The enemy's paddle mirrors the player's in the top half, at y 3.95.
        GameObject enemigo = Paddle("Enemigo", 1.83f, 3.95f);
        // discoCuerpoRigido is the puck's own body. The enemy gets two boxes: its movement box at
        // y 1.2 to 5.5, and a ball box at y 0 to 6.
        Enemigo scriptEnemigo = enemigo.With<Enemigo>("nivel", nivel, "nombreEnemigo", portraits[nivel - 1],
            "ataqueEnemigo", Clip("ataqueEnemigo"), "gradiente", new Gradient(), "discoCuerpoRigido", discoBody,
            "limitesContenedor", Limits("LimitesEnemigo", (0, 1.2f), (0, 5.5f), (-3.5f, 3f), (3.5f, 1.2f)).transform,
            "bolaLimitesContenedor", Limits("LimitesBola", (0, 0), (0, 6), (-4, 1.5f), (4, 0)).transform);
        enemigo.With<ScriptTrailEnemy>("tr", enemigo.GetComponent<TrailRenderer>());

        // Goals with their coconuts, the border and the walls the enemy turns at.
        GameObject porterias = Obj("Porterias");
        // P1 sits at y 7.2 inside the enemy's end. P2 sits at y -7.6, just past the player's end
        // at -7.5.
        Goal(porterias, "P1", "Porteria-1", 7.2f);
        Goal(porterias, "P2", "Porteria-2", -7.6f);
        GameObject border = Obj("Hockey Border");
        // The three border colliders all sit on one object, with no offsets given here.
        for (int i = 0; i < 3; i++) border.Collider();
        // These two trigger walls are told apart by their tags, LimitTriggerX and LimitTriggerY.
        Obj("ParedX", null, "LimitTriggerX").At(4.5f, 3).Collider(true);
        Obj("ParedY", null, "LimitTriggerY").At(0, 6).Collider(true);

        // The HUD.
        GameObject canvas = UI("CanvasPrincipal");
        // Bar returns the inner bar object. The HealthBar2 put on it is then given that object's
        // own CanvasRenderer.
        HealthBar2 barJugador = Bar(UI("Contenedor Bar Power", canvas), "BarraJugador").With<HealthBar2>();
        barJugador.C = barJugador.GetComponent<CanvasRenderer>();
        HealthBarPirates barPirata = Bar(UI("Contenedor Bar Pirata", canvas), "BarraPirata").With<HealthBarPirates>();
        barPirata.CPirates = barPirata.GetComponent<CanvasRenderer>();
        GameObject lian = UI("Lian", canvas);
        lian.With<animLian>("LianAnim", lian.Add<Animator>());
        // The portrait object takes the opponent's name from portraits.
        Portrait(UI(portraits[nivel - 1], canvas), nivel);
        // Skills starts inactive.
        UI("Skills", canvas, false);
        // This countdown Text is passed to BeginConter as timer.
        Text conteo = UI("Conteo", canvas).Add<Text>();
        // For i = 1, 2, 3 the player's slots go to x -8, y -2.0, -3.2, -4.4, and the enemy's to x
        // 8, y 4.4, 3.2, 2.0, mirrored. Each circle effect shares its item's position.
        for (int i = 1; i <= 3; i++)
        {
            UI("JugadorItemPowerUp" + i, canvas).At(-8, -0.8f - 1.2f * i);
            UI("EnemigoItemPowerUp" + i, canvas).At(8, 5.6f - 1.2f * i);
            UI("CircleJugadorFx" + i, canvas).At(-8, -0.8f - 1.2f * i);
            UI("CircleEnemigoFx" + i, canvas).At(8, 5.6f - 1.2f * i);
        }
        GameObject menuPausa = UI("MenuPausa", canvas);
        GameObject pausaObject = Obj("Pausa");
        // The pause object's AudioSource starts playing as soon as the scene is built.
        pausaObject.Add<AudioSource>().Play();
        Pausa pausa = pausaObject.With<Pausa>("MenuPausa", menuPausa);
        // Each tuple gives a button name, a Pausa field and a Pausa method. For example, the
        // "Reiniciar" button's click calls Reiniciar, and the button object is stored in
        // reiniciarCambas.
        foreach (var (name, field, method) in new[] { ("Reanudar", "reanudarCambas", "Reanudar"), ("Reiniciar", "reiniciarCambas", "Reiniciar"),
            ("Menu", "menuCambas", "Menu"), ("Habilidades", "habilidadesCambas", "Habilidades") })
        {
            GameObject button = UI(name, canvas);
            button.Click((pausa, method));
            Set(pausa, field, button);
        }

        // Every level gets the same background object with fondoNivel5, whatever nivel is.
        GameObject locaciones = Obj("locaciones");
        GameObject fondo = Obj("3", locaciones);
        fondo.Add<Animator>();
        fondo.Add<fondoNivel5>();
        // The calls run inside-out, so the collider ends up on locaciones/locaciones
        // (1)/2/texts2/fondo17.
        Obj("fondo17", Obj("texts2", Obj("2", Obj("locaciones (1)", locaciones)))).Collider();

        // The managers.
        GameObject sandia = Prefab("Sandia");
        sandia.Add<DestroySandia>();
        Obj("sandia", sandia).Add<Animator>();
        GameObject round = Obj("RoundManager");
        round.Add<AudioSource>();
        // For levels below 5 the next scene is the following level, so nivel 3 gives
        // "Level_4_Scene"; level 5 leads to "Ending".
        round.With<ChangeScene>("nameScene", nivel < 5 ? $"Level_{nivel + 1}_Scene" : "Ending");
        // Prefabs numbers its names from 1, giving PosterJugador1 and PosterJugador2.
        round.With<RoundManager>("winSound", Clip("win"), "loseSound", Clip("lose"), "RisaBoba", Clip("risa"),
            "listaPosterJugador", Prefabs("PosterJugador", 2), "listaPosterEnemigo", Prefabs("PosterEnemigo", 2),
            "cartelVictoria", Prefab("CartelVictoria"), "cartelDerrota", Prefab("CartelDerrota"),
            "medallaJugador1", Prefab("MedallaJugador1"), "medallaJugador2", Prefab("MedallaJugador2"),
            "medallaEnemigo1", Prefab("MedallaEnemigo1"), "medallaEnemigo2", Prefab("MedallaEnemigo2"),
            "disco", disco, "enemigo", enemigo, "sandia", sandia);
        // BeginConter gets the countdown Text and both paddle scripts.
        Obj("BeginConter").With<BeginConter>("timer", conteo, "ScriptPadEnemigo", scriptEnemigo, "ScriptPadJugador", scriptJugador);
        Obj("PowerUpsManager").With<PowerUpsManager>("listaPowerUps", PowerUps());
        Obj("VisualEffects").With<VisualEffects>("listaVisualEffects", Effects());
        Obj("CorrutinaUniversal").Add<CorrutinaUniversal>();
        GameObject lianas = Obj("Lianas");
        // All four liana controls share one object, and each drives an Animator on its own child.
        // The player's two read vida and the pirate's two read vidaPirates, both from the puck.
        lianas.With<AnimationsControlLianas>("lianaHit", vida, "animLianasplayer", Obj("LianasJugador", lianas).Add<Animator>());
        lianas.With<AnimationsControlTemblor>("lianaHit", vida, "animTemblor", Obj("TemblorJugador", lianas).Add<Animator>());
        lianas.With<AnimationsControlLianasPirates>("lianaHitPirates", vidaPirates, "animLianasplayer", Obj("LianasPirata", lianas).Add<Animator>());
        lianas.With<AnimationsControlTemblorPirates>("lianaHitPirates", vidaPirates, "animTemblorPirates", Obj("TemblorPirata", lianas).Add<Animator>());

        // The ambient life is built last; nothing above refers to it.
        Ambient();
    }

    /// <summary>
    /// Parts common to both paddles. DiscoPegado is an inactive trigger child, so it stays off
    /// until something activates it.
    /// </summary>
    private static GameObject Paddle(string name, float x, float y)
    {
        GameObject paddle = Obj(name).At(x, y);
        paddle.Add<Rigidbody2D>();
        paddle.Collider();
        paddle.Add<Animator>();
        paddle.Add<AudioSource>();
        paddle.Add<TrailRenderer>().enabled = false;
        paddle.With<EscalaBaseTrapecio>("min", 0.25f, "max", 0.4f, "campoinicio", -7f, "campofin", 7f);
        Obj("DiscoPegado", paddle, null, false).Collider(true);
        return paddle;
    }

    /// <summary>
    /// Each point becomes a child named after the container plus its index. For example,
    /// "LimitesJugador" gets LimitesJugador0 to LimitesJugador3, while the container stays at the
    /// origin.
    /// </summary>
    private static GameObject Limits(string name, params (float x, float y)[] points)
    {
        GameObject container = Obj(name);
        for (int i = 0; i < points.Length; i++) Obj(name + i, container).At(points[i].x, points[i].y);
        return container;
    }

    /// <summary>
    /// Children come back in child order, which for a Limits container is the order the points were
    /// given.
    /// </summary>
    private static Transform[] Children(this GameObject go)
    {
        Transform[] children = new Transform[go.transform.childCount];
        for (int i = 0; i < children.Length; i++) children[i] = go.transform.GetChild(i);
        return children;
    }

    private static void Goal(GameObject porterias, string name, string tag, float y)
    {
        GameObject goal = Obj(name, porterias, tag).At(0, y);
        goal.Collider(true);
        goal.Add<PorteriaCocosLian>();
        GameObject cocos = Obj("cocos", goal);
        // The cocos container is on layer 9 and each coconut on layer 8.
        cocos.layer = 9;
        cocos.Collider();
        string[] names = { "cokito", "cokito (1)", "cokito (2)", "cokito (3)" };
        for (int i = 0; i < names.Length; i++)
        {
            // x = i - 1.5 places the four coconuts at -1.5, -0.5, 0.5 and 1.5, centred on the
            // goal.
            GameObject coco = Obj(names[i], cocos).At(i - 1.5f, 0);
            coco.layer = 8;
            coco.Collider();
            coco.Add<Rigidbody2D>();
            coco.Add<CocosScript>();
        }
    }

    private static GameObject Bar(GameObject container, string name)
    {
        GameObject bar = UI(name, container);
        ((RectTransform)bar.transform).sizeDelta = new Vector2(690, 124);
        // The caller picks up this CanvasRenderer through GetComponent.
        bar.Add<CanvasRenderer>();
        return bar;
    }

    /// <summary>The level's opponent portrait with its animation script.</summary>
    private static void Portrait(GameObject portrait, int nivel)
    {
        Animator anim = portrait.Add<Animator>();
        // Levels 1 to 4 each get their own script. Within Build only level 5 reaches default,
        // because portraits[nivel - 1] has already thrown for anything outside 1..5. That case
        // adds five AudioSources before animTiburon.
        switch (nivel)
        {
            case 1: portrait.With<animAstenio>("AstenioAnim", anim); break;
            case 2: portrait.With<animColorette>("ColoretteAnim", anim); break;
            case 3: portrait.With<animCocodrilo>("CocodriloAnim", anim); break;
            case 4: portrait.With<animCefalia>("CefaliaAnim", anim); break;
            default:
                for (int i = 0; i < 5; i++) portrait.Add<AudioSource>();
                portrait.With<animTiburon>("TiburonAnim", anim);
                break;
        }
    }

    private static List<GameObject> Prefabs(string name, int count)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 1; i <= count; i++) list.Add(Prefab(name + i));
        return list;
    }

    /// <summary>The thirteen power-ups, Vida first.</summary>
    private static List<GameObject> PowerUps()
    {
        // One HUD effect prefab is shared by all thirteen power-ups.
        GameObject hudFx = Prefab("PWSelectedFX");
        // The list order is fixed, with Vida first. The two JefeNivel entries are the only ones
        // with nivel 5.
        return new List<GameObject>
        {
            PowerUp<VidaPowerUp>("Vida", TipoPowerUp.Curacion, 0, 1, hudFx),
            PowerUp<ShieldPowerUp>("Shield", TipoPowerUp.Defensa, 0, 6, hudFx),
            PowerUp<CrecerPowerUp>("Crecer", TipoPowerUp.Defensa, 0, 6, hudFx),
            PowerUp<LentitudPowerUp>("Lentitud", TipoPowerUp.Ataque, 0, 5, hudFx),
            PowerUp<TumbaPowerUp>("Tumba", TipoPowerUp.Especial, 0, 1, hudFx),
            PowerUp<MocoPowerUp>("Moco", TipoPowerUp.Ataque, 1, 5, hudFx),
            PowerUp<StunearPowerUp>("Stunear", TipoPowerUp.Ataque, 1, 5, hudFx),
            PowerUp<DiscoClonePowerUp>("DiscoClonePW", TipoPowerUp.Ataque, 2, 6, hudFx),
            PowerUp<TenazaPowerUp>("Tenaza", TipoPowerUp.Ataque, 2, 8, hudFx),
            PowerUp<ColaPowerUp>("Coletazo", TipoPowerUp.Ataque, 3, 5, hudFx),
            PowerUp<TintaPowerUp>("TintaPW", TipoPowerUp.Ataque, 4, 5, hudFx),
            PowerUp<MordidaPowerUp>("MordidaPW", TipoPowerUp.JefeNivel, 5, 2, hudFx),
            PowerUp<AguaTiburonPowerUp>("OlaPW", TipoPowerUp.JefeNivel, 5, 1, hudFx),
        };
    }

    /// <summary>
    /// Each power-up is a prefab tagged PowerUp with a DestroyPowerUp time of 10. Its trigger
    /// collider starts disabled, its body is Kinematic, and a CruzFill child starts inactive. Its
    /// sprite takes the power-up's name.
    /// </summary>
    private static GameObject PowerUp<T>(string name, TipoPowerUp tipo, int nivel, float duracion, GameObject hudFx) where T : PowerUpPadre, new()
    {
        GameObject p = Prefab(name, "PowerUp");
        p.With<T>("tipoPowerUp", tipo, "nivel", nivel, "duracion", duracion, "nombre", name, "HUDFx", hudFx);
        p.With<DestroyPowerUp>("time", 10f);
        p.Collider(true, false);
        p.Add<SpriteRenderer>().sprite = Sprite(name);
        p.Add<ParticleSystem>();
        p.Add<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        Obj("CruzFill", p, null, false);
        return p;
    }

    /// <summary>The visual-effect prefabs that the scripts find by name.</summary>
    private static List<GameObject> Effects()
    {
        // The local Effect function appends each prefab in the order it is called. Children made
        // with Obj, such as moco, Slash2, ola and cola, stay out of the list.
        List<GameObject> effects = new List<GameObject>();
        GameObject Effect(string name, string tag = null)
        {
            GameObject fx = Prefab(name, tag);
            effects.Add(fx);
            return fx;
        }

        Effect("Smoke");
        Effect("Smoke 1");
        GameObject slowly = Effect("Slowly");
        // The AudioSource added in the argument is the one stored in HealinClip.
        slowly.With<SoundSlow>("HealinClip", slowly.Add<AudioSource>());
        GameObject moco = Effect("MocoEffect");
        Obj("moco", moco).Add<Animator>();
        moco.Add<AudioSource>();
        moco.Add<AudioSource>();
        moco.Add<AudioMoco>();
        Effect("ShieldFX");
        GameObject healing = Effect("PS_Healing");
        healing.With<SoundHealing>("HealinClip", healing.Add<AudioSource>());
        GameObject slash = Effect("MainSlash");
        slash.With<Slash>("Slash2", Obj("Slash2", slash, null, false));
        slash.With<SlashSound>("HealinClip", slash.Add<AudioSource>());
        Effect("TintaFX").Add<Animator>();
        Effect("TintaLianFX").Add<Animator>();
        // Tail returns its argument, so the control script lands on the effect prefab itself.
        Tail(Effect("ColetazoFX")).Add<coletazoEnemigoControl>();
        Tail(Effect("ColetazoLianFX")).Add<coletazoJugadorControl>();
        // The clone is built like the puck: body, collider, two AudioSources and the same field
        // names. It gets fresh clips named "bordes" and "pak", and it carries the DiscoClone tag.
        GameObject clone = Effect("DiscoCloneFX", "DiscoClone");
        clone.Add<Rigidbody2D>();
        clone.Collider();
        clone.Add<AudioSource>();
        clone.Add<AudioSource>();
        clone.With<DiscoClone>("sonidoDiscoBordes", Clip("bordes"), "sonidoDiscoPak", Clip("pak"), "mascaraCollider", new LayerMask { value = -1 });
        clone.Add<DiscoCloneIgnoreCollision>();
        Effect("EfectoMareoFX").With<DestroyMe>("time", 2f);
        GameObject bite = Effect("mordidaTiburonFX");
        bite.Collider(true);
        bite.Add<mordidaControl>();
        bite.With<DestroyMe>("time", 1f);
        GameObject water = Effect("aguaTiburonFX");
        water.Add<Animator>();
        water.Collider(true);
        for (int i = 0; i < 3; i++) water.Add<AudioSource>();
        water.Add<aguaTiburonControl>();
        // The wave is a trigger child placed 2 units below the water effect.
        GameObject wave = Obj("ola", water).At(0, -2);
        wave.Collider(true);
        wave.Add<olaAguaControl>();
        Effect("lluviaFX");
        return effects;
    }

    /// <summary>
    /// Adds a cola child with an Animator, and a solid collider that starts disabled.
    /// </summary>
    private static GameObject Tail(GameObject tail)
    {
        Obj("cola", tail).Add<Animator>();
        tail.Collider(false, false);
        tail.Add<ColaIgnoreCollision>();
        return tail;
    }

    /// <summary>The almiqui, the dragonflies, the birds and the frog.</summary>
    private static void Ambient()
    {
        GameObject almiqui = Prefab("almiqui", "almiqui");
        almiqui.With<MoveAlmiqui>("almiquiCollider", almiqui.Collider());
        // AlmiquiIn stands at x -12 and the AlmiquiOut trigger at x 12, both past the table's
        // sides. Collider returns the Collider2D, so .gameObject is needed to add the script.
        Obj("AlmiquiIn").At(-12, -7.8f).With<AlmiquiIn>("almiqui", almiqui);
        Obj("AlmiquiOut").At(12, -7.8f).Collider(true).gameObject.Add<AlmiquiOut>();

        GameObject libelula = Prefab("Libelula");
        libelula.Add<Animator>();
        libelula.Add<LibelulaBehavior1>();
        // Each dragonfly prefab has a DestroyMe time of 5. CtlLibelula holds the prefab.
        libelula.With<DestroyMe>("time", 5f);
        Obj("CtlLibelula").With<CtlLibelula>("Libelula", libelula);

        // The green and red hit triggers sit at x -6 and 6.
        Obj("HitEvenGreen").At(-6, 0).Collider(true).gameObject.Add<HitEvenGreen>();
        Obj("HitEvenRed").At(6, 0).Collider(true).gameObject.Add<HitEvenRed>();
        Singer<GreenBirdAnim>("GreenBird", 2);
        Singer<ranaAnim>("Rana", 1);
        Singer<RedBirdAnim>("RedBird", 2);
    }

    /// <summary>
    /// fuenteAudio2 is set only when there are two sources, and then to the second one added. With
    /// one source, as for Rana, the field is left as it is.
    /// </summary>
    private static void Singer<T>(string name, int sources) where T : MonoBehaviour, new()
    {
        GameObject singer = Obj(name);
        singer.Add<Animator>();
        AudioSource last = null;
        for (int i = 0; i < sources; i++) last = singer.Add<AudioSource>();
        T script = singer.Add<T>();
        if (sources == 2) Set(script, "fuenteAudio2", last);
    }
}
