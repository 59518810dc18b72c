// The four scenes of the game, built from its scripts as the Unity editor would hold them.
// Art and sound are blank placeholders that carry only a name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before any LoadScene, since loading a name that has no builder throws.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["menu"] = Menu;
        SceneManager.builders["backstory"] = Backstory;
        SceneManager.builders["singleplayer"] = Singleplayer;
        SceneManager.builders["character"] = Character;
    }

    /// <summary>
    /// The position is set before parenting, and the world position is not kept, so x and y become
    /// an offset from the parent: a wall at (-1, 1.5) in a corridor placed at y 1 sits at (-1,
    /// 2.5).
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        if (parent != null) o.transform.SetParent(parent.transform, false);
        return o;
    }

    static GameObject Label(string name, string text, GameObject parent = null)
    {
        var o = Obj(name, 0, 0, parent);
        o.AddComponent<Text>().text = text;
        return o;
    }

    /// <summary>
    /// Returns the object rather than the collider, so further components can be added in the same
    /// expression.
    /// </summary>
    static GameObject Box(GameObject o, float width, float height, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Coins() => Label("coins", "").AddComponent<geld_display>();

    static void Menu()
    {
        var menu = Obj("menu").AddComponent<menu_script>();
        menu.klik = Clip("click");
        menu.zeker_quit_scherm = Label("quit screen", "Are you sure?");
        // Hidden from the start; Find does not see it until the menu script shows it.
        menu.zeker_quit_scherm.SetActive(false);
        menu.gameObject.AddComponent<geef_coins>();
        Coins();
        Obj("background music").AddComponent<dont_destroy>();
    }

    static void Backstory()
    {
        var story = Label("story", "Once there was a boy named Jack");
        story.AddComponent<backStory_script>().text = story.GetComponent<Text>();
        Obj("ghost").AddComponent<move_ghost>();
    }

    // A corridor template, 5.98 high above its origin: walls left and right, two coins, a plate that
    // opens the upper part of the left wall, and a marker for the spawner, far to the right.
    static GameObject Corridor(string name, float coinY)
    {
        var gang = Obj(name);
        // The walls stack up: the lower left wall covers 0 to 3, the secret wall 3.0 to 5.98 and
        // the right wall 0 to 5.98, so the secret wall is the whole upper left part.
        Box(Obj("wall", -1, 1.5f, gang), 0.2f, 3);
        var secret = Box(Obj("secret wall", -1, 4.49f, gang), 0.2f, 2.98f);
        Box(Obj("wall", 1, 2.99f, gang), 0.2f, 5.98f);
        foreach (var y in new[] { coinY, coinY + 1 })
            Box(Obj("coin", 0, y, gang), 0.2f, 0.2f, true).AddComponent<geld_script>().coin = Clip("coin");
        var plate = Box(Obj("plate", 0, 1, gang), 0.3f, 0.1f, true).AddComponent<gang_script1>();
        plate.geheime_gang = secret;
        plate.klikgeluid = Clip("plate click");
        plate.muurSchuif = Clip("wall sliding");
        // It sits at x 100, the column of the spawner built in Singleplayer, so away from Jack
        // only the spawner and other markers can touch it.
        Box(Obj("corridor marker", 100, 5, gang), 0.2f, 0.2f, true);
        // Removed from the live list, so the template gets no Start, Update or contacts; only
        // copies made by Instantiate play.
        Host.Prefab(gang);
        return gang;
    }

    static void Singleplayer()
    {
        var a = Corridor("corridor A", 3.5f);
        var b = Corridor("corridor B", 2);
        // Only corridor A is placed, at y 1; Jack at y 4 starts between its walls, and the tests
        // count that height as score zero.
        Object.Instantiate(a, new Vector3(0, 1), Quaternion.identity);

        // A solid box: walls give him collision messages, while coins and the plate, which are
        // triggers, give trigger messages.
        var jack = Box(Obj("Jack", 0, 4), 0.25f, 0.15f);
        jack.tag = "Player";
        jack.AddComponent<player_movement>().responsivness = 2;
        var over = jack.AddComponent<gameOverScript>();
        jack.AddComponent<player_settings>();
        jack.AddComponent<Animator>().state = "leeft";
        over.dood = Clip("death");

        Obj("camera", 0, 5).AddComponent<player_follow>();
        var score = Label("score", "");
        score.AddComponent<scoreScript>();
        Obj("save").AddComponent<save_script>();
        Coins();

        // The screen's labels are built as its children, so hiding the screen at the end hides
        // them all once everything is wired.
        var screen = Obj("game over screen");
        var show = screen.AddComponent<show_score>();
        show.score = Label("your score", "0", screen).GetComponent<Text>();
        show.highscore = Label("your highscore", "0", screen).GetComponent<Text>();
        // The same score label goes to both the score display and the game over script.
        show.scoregui = over.scoregui = score;
        screen.AddComponent<tweede_kans>().gameover = over;
        screen.AddComponent<naar_menu>().klik = Clip("click");
        over.TK_button = Label("second chance button", "Second chance", screen);
        over.gameover_screen = screen;
        over.ShSc = show;
        screen.SetActive(false);

        var torch = Obj("torch", -0.8f, 6);
        torch.AddComponent<Animator>().state = "burn";
        torch.AddComponent<random_torch>();
        Obj("kill music").AddComponent<kill_music>();
        // Made a template right after it is built, so its script starts only in a copy.
        over.sterk = Obj("sterk");
        over.sterk.AddComponent<sterk_script>();
        Host.Prefab(over.sterk);

        var spawner = Box(Obj("spawner", 100, 5), 0.2f, 0.2f, true);
        spawner.AddComponent<player_follow>();
        // The spawner is a trigger at the markers' column and follows the player like the camera
        // does; it receives both corridor templates.
        spawner.AddComponent<spawn_prefab>().prefablijst = new List<GameObject> { a, b };
    }

    static GameObject Bar(string name) => Obj(name).AddComponent<Image>().gameObject;

    static void Character()
    {
        var up = Obj("upgrades").AddComponent<upgrade_script>();
        up.klik = Clip("click");
        // Eleven sprites, one for each level from 0 to 10, are named so that a test can read the
        // level shown on a bar.
        up.array = new Sprite[11];
        for (int i = 0; i <= 10; i++) up.array[i] = new Sprite { name = "level " + i };
        up.pb1 = Bar("speed bar");
        up.mt1 = Label("speed price", "");
        up.pb2 = Bar("size bar");
        up.mt2 = Label("size price", "");
        up.pb3 = Bar("decisiveness bar");
        up.mt3 = Label("decisiveness price", "");
        Coins();
        up.gameObject.AddComponent<naar_menu>().klik = Clip("click");
    }
}
