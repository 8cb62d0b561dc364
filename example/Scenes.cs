// The five scenes, built in code in place of Unity scene files, with the object names, components and
// Inspector values that the scripts look up. The sprites and sounds are named blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a build action. Host runs it after removing the previous scene's unkept root
/// objects, then wakes everything it made in creation order, so the order of Make calls is the
/// order of Awake and of Host.Active.
/// </summary>
public static class Scenes
{
    /// <summary>Registers every scene by name and starts on the first.</summary>
    public static void Open(string first)
    {
        // Registering only stores the actions; nothing is made until Start or a later LoadScene
        // names the scene.
        Host.Register("menu", Menu);
        Host.Register("help", Help);
        Host.Register("game", Game);
        Host.Register("victory", () => Make("Victory").AddComponent<Victory>());
        Host.Register("products", Products);
        // Start removes every object, kept ones too, and resets time and keys before building the
        // first scene.
        Host.Start(first);
    }

    static void Menu()
    {
        MainCamera();
        Make("menu").AddComponent<menu>();
        GameObject son = Make("Son");
        son.tag = "son";
        son.AddComponent<Son>();
        son.AddComponent<AudioListener>();
        son.AddComponent<AudioSource>();
        GameObject button = Make("ButtonSon", null, 2, 4);
        button.AddComponent<Image>();
        ButtonSon toggle = button.AddComponent<ButtonSon>();
        toggle.spriteActive = Art("soundOn");
        toggle.spriteDesactive = Art("soundOff");
        GameObject slideImage = Make("slideImage", null, 0, 1);
        slideImage.AddComponent<SpriteRenderer>();
        slideImage.AddComponent<Animation>();
        // Slide is given the slideImage object, which holds a SpriteRenderer and an Animation,
        // along with a time of 2 and three named sprites.
        Slide slide = Make("Slide").AddComponent<Slide>();
        slide.slideTime = 2;
        slide.spriteObject = slideImage;
        slide.Sprites = new[] { Art("slide1"), Art("slide2"), Art("slide3") };
    }

    static void Help()
    {
        MainCamera();
        Make("Help").AddComponent<Help>();
        GameObject image = Make("helpImage");
        image.AddComponent<Image>();
        image.AddComponent<ChangeColor>()._time = 1;
    }

    static void Products()
    {
        MainCamera();
        GameObject list = Make("productsContener");
        // The drag command shifts this RectTransform's anchored y, and ProductsManager is handed
        // the same object below.
        list.AddComponent<RectTransform>();
        string[] names = { "Robe fleurie", "Robe de soirée", "Casquette noire", "Casquette brodée", "Baskets blanches", "Sandales en cuir" };
        string[] categories = { "dresse", "cap", "shoe" };
        Product[] products = new Product[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Prices climb by 5000, from 25000 for product 0 to 50000 for product 5. i / 2 spreads
            // the six names over the three categories: 0 and 1 are dresse, 2 and 3 are cap, 4 and
            // 5 are shoe.
            products[i] = new Product { name = names[i], price = 25000 + 5000 * i, description = names[i] + ", tailles S à XL", categorie = categories[i / 2], sprite = Art("product" + i) };
            // Cards stack downward 3 units apart under the list, with card0 at y 0 and card5 at y
            // -15, so moving the list moves them all.
            GameObject card = Make("card" + i, list, 0, -3 * i);
            card.AddComponent<Buttons>();
            // On a card the description sits beside bg rather than inside it, and a category label
            // follows. The detail panel puts its description inside bg.
            Fields(card, false);
            Label("productCategorie", card);
        }
        ProductsManager manager = Make("ProductsManager").AddComponent<ProductsManager>();
        manager.products = products;
        manager.productsContener = list;
        manager.minScroll = 0;
        manager.maxScroll = 1500;
        GameObject big = Make("BigProductImage");
        big.AddComponent<Animation>();
        Fields(big, true);
        Make("Shorter").AddComponent<Shorter>().productContener = list;
    }

    /// <summary>bg/productName, bg/productPrice, productImage, and productDescription, under bg on the detail panel.</summary>
    static void Fields(GameObject product, bool descriptionInBg)
    {
        GameObject bg = Make("bg", product);
        Label("productName", bg);
        Label("productPrice", bg);
        Make("productImage", product).AddComponent<Image>();
        Label("productDescription", descriptionInBg ? bg : product);
    }

    static void Game()
    {
        MainCamera();
        GameObject bg = Make("bg");
        bg.AddComponent<SpriteRenderer>().sprite = Art("background");
        Score score = Make("Score").AddComponent<Score>();
        score.scoreText = Label("scoreText", null);
        score.bestScoreText = Label("bestScoreText", null);
        // prefabs is inactive, so its children are not active in the hierarchy: their scripts are
        // not woken and their colliders stay out of physics. Instantiate puts a copy at the root,
        // where the child's own active flag, which is true, makes the copy live.
        GameObject prefabs = Make("prefabs");
        prefabs.SetActive(false);

        SpawnManager spawner = Make("SpawnManager").AddComponent<SpawnManager>();
        spawner.productPrefabs = new[] { Falling("dress", prefabs), Falling("cap", prefabs), Falling("shoe", prefabs) };
        // Spawn points share x with the player's three lanes (-1.5, 0, 1.5) and start at y 4,
        // above the player at y -3.5.
        spawner.spawnPositions = new[] { new Vector3(-1.5f, 4), new Vector3(0, 4), new Vector3(1.5f, 4) };
        spawner.timeBetweenSpawn = 1.5f;
        spawner.logos2k7 = new[] { Logo("mibetroLogo1", prefabs), Logo("mibetroLogo2", prefabs) };
        spawner.otherLogos = new[] { Logo("otherLogo1", prefabs), Logo("otherLogo2", prefabs) };
        spawner.imageAttention = Make("imageAttention");
        spawner.imageAttention.AddComponent<Image>().sprite = Art("attention");
        spawner.startPlayingText = Label("startPlayingText", null);
        spawner.bg = bg;

        GameObject hero = Make("player", null, 0, -3.5f);
        spawner.my_player = hero;
        hero.AddComponent<SpriteRenderer>().sprite = Art("player");
        hero.AddComponent<AudioSource>();
        // The player has a box but no Rigidbody2D. Host pairs two boxes only when one of them has
        // a body, so the player meets falling products, which carry one.
        hero.AddComponent<BoxCollider2D>();
        player control = hero.AddComponent<player>();
        control.leftPos = Make("leftPos", null, -1.5f, -3.5f).transform;
        control.centerPos = Make("centerPos", null, 0, -3.5f).transform;
        control.rightPos = Make("rightPos", null, 1.5f, -3.5f).transform;
        control.gameOverImage = Make("gameOverImage");
        control.gameOverImage.AddComponent<Image>().sprite = Art("gameOver");
        control.trueExplodeParticle = Make("trueExplodeParticle", prefabs);
        control.falseExplodeParticle = Make("falseExplodeParticle", prefabs);
        control.pointsText = Label("pointsText", prefabs, "+1").gameObject;
        // The clips are blank and only named; playing one prints that name.
        control.explodeAudio = new AudioClip { name = "explode" };
        control.gameOverAudio = new AudioClip { name = "gameOver" };
        control.centerScreen = Make("centerScreen").transform;
    }

    /// <summary>A product prefab, with a first child where the logo goes.</summary>
    static GameObject Falling(string name, GameObject prefabs)
    {
        // Falling builds on Logo, so each product draws a sprite of its own name, then gets a
        // body, a box and its script. logoPlace is its only child, so it is child 0, placed 0.2
        // above the product's centre.
        GameObject product = Logo(name, prefabs);
        product.AddComponent<Rigidbody2D>();
        product.AddComponent<BoxCollider2D>();
        product.AddComponent<ProductPrefab>();
        Make("logoPlace", product, 0, 0.2f);
        return product;
    }

    static GameObject Logo(string name, GameObject prefabs)
    {
        GameObject logo = Make(name, prefabs);
        logo.AddComponent<SpriteRenderer>().sprite = Art(name);
        return logo;
    }

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera", null, 0, 0);
        camera.tag = "MainCamera";
        // Make left z at 0; the camera then moves back to z -10.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        // The parent is set first and localPosition second. The parent setter keeps the world
        // position, so setting the offset afterwards makes (x, y) relative to the parent. In the
        // other order, a child meant for (0, -3) under a parent at (0, 5) would end at local (0,
        // -8).
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Sprite Art(string name) => new Sprite { name = name };
}
