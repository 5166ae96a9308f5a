/*
 * Builds each level's objects in code, and is called by Engine.Frame through Engine.BuildLevel
 * when a level is pending. Level 0 gets two objects, and every other index gets the game scene.
 * The game scene is built in order: objects are created, then components are added, then the
 * fields that scripts read are wired to other objects. Objects that must start hidden are
 * deactivated only after wiring. The object names are also the names that the player's commands
 * use to find objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code, as the engine loads them: every script where its fields and callers
/// say, with blank placeholder art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The name of the expedition markers that ExpeditionTracer puts on the map.
    /// </summary>
    public const string MarkerName = "Marker(Clone)";

    /// <summary>
    /// Any index other than 0 builds the game.
    /// </summary>
    public static void Build(int level)
    {
        if (level == 0)
        {
            // These names are what "click" and OBJECT.method commands match, as are all the names
            // below.
            Make("Jouer", null).AddComponent<Jouer>();
            Make("quit", null).AddComponent<quit>();
        }
        else
        {
            BuildGame();
        }
    }

    private static void BuildGame()
    {
        Make("Main Camera", null).AddComponent<Camera>();
        GameObject canvas = Make("Canvas", null);
        canvas.AddComponent<canvastrue>().E = canvas.AddComponent<Canvas>();

        GameObject actions = Make("ActionsList", null);
        actions.AddComponent<ActionsList>();
        // The menu objects these buttons need are created further down and assigned to their
        // fields afterwards.
        Buttons.MapView mapView = Make("MapView", actions).AddComponent<Buttons.MapView>();
        Buttons.Sites sites = Make("Sites", actions).AddComponent<Buttons.Sites>();
        Buttons.CityView cityView = Make("CityView", actions).AddComponent<Buttons.CityView>();
        Buttons.Expeditions expeditions = Make("Expeditions", actions).AddComponent<Buttons.Expeditions>();
        Make("SelectCase", actions).AddComponent<Buttons.SelectCase>();
        Make("popup", actions).AddComponent<Buttons.popup>();

        GameObject siteMenu = Make("SiteMenu", null);
        siteMenu.AddComponent<SiteList>();
        // All five site buttons share one panel and its single Text.
        Buttons.SiteButton[] siteButtons = {
            Make("buildWall", siteMenu).AddComponent<Buttons.buildWall>(),
            Make("buildPump", siteMenu).AddComponent<Buttons.buildPump>(),
            Make("buildTower", siteMenu).AddComponent<Buttons.buildTower>(),
            Make("buildDrill", siteMenu).AddComponent<Buttons.buildDrill>(),
            Make("buildDerrick", siteMenu).AddComponent<Buttons.buildDerrick>()
        };
        GameObject sitePanel = Make("SitePanel", null);
        Text sitePanelText = sitePanel.AddComponent<Text>();
        foreach (Buttons.SiteButton siteButton in siteButtons)
        {
            siteButton.pannel = sitePanel;
            siteButton.texte = sitePanelText;
        }
        // Both objects are hidden after their wiring is done. They do not reach their first active
        // frame until something shows them.
        siteMenu.SetActive(false);
        sitePanel.SetActive(false);

        GameObject troopMenu = Make("TroopMenu", null);
        troopMenu.AddComponent<Troops>();
        GameObject sliderObject = Make("troopSlider", troopMenu);
        troopSlider slider = sliderObject.AddComponent<troopSlider>();
        // The Slider sits on the same object as troopSlider, and the count Text is a child of it.
        slider.slide = sliderObject.AddComponent<Slider>();
        slider.texte = Make("TroopCount", sliderObject).AddComponent<Text>();
        mapView.menu = siteMenu;
        mapView.troops = troopMenu;
        sites.menu = siteMenu;
        cityView.troops = troopMenu;
        expeditions.menuTroop = troopMenu;

        GameObject data = Make("DataDisplayer", null);
        data.AddComponent<DataDisplayer>();
        // One Text child per name, so each shows as its own line on the screen.
        foreach (string name in new string[] { "Days", "Survivors", "Defence", "Wood", "Metal", "Food", "Water" })
        {
            Make(name, data).AddComponent<Text>();
        }

        GameObject mapObject = Make("Map", null);
        Map map = mapObject.AddComponent<Map>();
        map.anim = mapObject.AddComponent<Animator>();
        map.tooltip = Make("Tooltip", mapObject);
        // In the stub this replaces the Transform, and the tooltip keeps its parent because that
        // link is held on the GameObject. The children are added after this.
        map.tooltip.AddComponent<RectTransform>();
        map.perso = Make("Perso", map.tooltip).AddComponent<Text>();
        map.zombi = Make("Zombi", map.tooltip).AddComponent<Text>();
        map.ruine = Make("Ruine", map.tooltip).AddComponent<Text>();
        // The tile prefab that Map copies from.
        map.CASE = MakeTile();

        // This template stays inactive. Instantiate gives active clones named "Marker(Clone)",
        // which matches MarkerName.
        GameObject marker = Make("Marker", null);
        marker.AddComponent<SpriteRenderer>();
        marker.SetActive(false);
        Make("ExpeditionTracer", null).AddComponent<ExpeditionTracer>().point = marker;

        GameObject launch = Make("LaunchPopup", null);
        GameObject popup = Make("Popup", null);
        Make("reponse", popup).AddComponent<reponse>();
        launch.AddComponent<launchPopup>().popup = popup;

        GameObject validation = Make("Validation", null);
        validation.AddComponent<Validation>().validation = validation.AddComponent<Scrollbar>();
        Make("CycleClock", null).AddComponent<CycleClock>();
        GameObject village = Make("Village", null);
        village.AddComponent<villageRender>().watch = Make("WatchTower", village);

        GameObject gameOver = Make("GameOver", null);
        gameOver.AddComponent<texte>();
        gameOver.AddComponent<Text>();
        Make("restart", null).AddComponent<restart>();
        Make("Quitter", null).AddComponent<Quitter>();
        GameObject confirm = Make("confirmPopup", null);
        GameObject confirmPanel = Make("ConfirmPanel", null);
        confirmPopup confirmPopup = confirm.AddComponent<confirmPopup>();
        confirmPopup.popup = confirmPanel;
        confirmPopup.texte = confirmPanel.AddComponent<Text>();
        confirmPanel.SetActive(false);

        GameObject player = Make("Player", null);
        player.AddComponent<jump>();
        // A Rigidbody2D makes the Player's position appear on the screen, and the stub moves it by
        // its velocity each frame.
        player.AddComponent<Rigidbody2D>();
    }

    /// <summary>
    /// The tile prefab, kept out of play: a plain tile, and its icon as first child.
    /// </summary>
    private static GameObject MakeTile()
    {
        GameObject tile = Make("Case", null);
        tile.AddComponent<SpriteRenderer>();
        Case tileCase = tile.AddComponent<Case>();
        // TileChar compares these exact colours to print '#' and '*'.
        tileCase.UnvisistedColor = new Color(0.2f, 0.2f, 0.2f, 1f);
        tileCase.selected = new Color(0f, 0f, 1f, 1f);
        // These sprite names are the ones TileChar maps to 'R', 'Z' and 'H'.
        tileCase.Ruine = new Sprite { name = "Ruine" };
        tileCase.Zombi = new Sprite { name = "Zombi" };
        tileCase.maison = new Sprite { name = "maison" };
        // The icon must stay the first child, because TileChar reads GetChild(0).
        Make("Icon", tile).AddComponent<SpriteRenderer>();
        // Kept inactive, so the prefab is neither run nor listed. Its clones start active.
        tile.SetActive(false);
        return tile;
    }

    private static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            // A new object starts as a scene root. Setting a parent moves it out of the roots.
            gameObject.transform.parent = parent.transform;
        }
        return gameObject;
    }
}
