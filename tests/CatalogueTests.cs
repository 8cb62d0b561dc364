/*
 * Checks the product catalogue scene. Each test starts from "products" with cleared player prefs
 * and fresh console capture, because the constructor opens that scene through Drive. The static
 * helpers read label text under the card list or the detail panel, the list's vertical scroll
 * offset, and the names of active objects starting with "card". The filter and scroll tests
 * compare those values after sending clicks and drags as typed commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CatalogueTests : Drive
{
    public CatalogueTests()
    {
        Open("products");
    }

    /// <summary>
    /// The path is relative to productsContener, so "card0/bg/productName" reaches the name label
    /// inside the first card.
    /// </summary>
    static string Text(string path) => Find("productsContener").transform.Find(path).GetComponent<Text>().text;
    static string Detail(string path) => Find("BigProductImage").transform.Find(path).GetComponent<Text>().text;
    /// <summary>
    /// ListY is the list's scroll offset: 0 at the top, and ScrollStaysBetweenBounds expects it to
    /// stop at 1500 at most.
    /// </summary>
    static float ListY => Get<RectTransform>("productsContener").anchoredPosition.y;
    /// <summary>
    /// Assert.Equal on arrays checks order, so the filter tests depend on the order in which
    /// Host.Active lists the cards.
    /// </summary>
    static string[] ActiveCards => Host.Active.Select(o => o.name).Where(name => name.StartsWith("card")).ToArray();

    [Fact]
    public void CardsShowTheirProducts()
    {
        Product[] products = Get<ProductsManager>("ProductsManager").products;
        // Card i is checked against products[i], so the cards must appear in the same order as the
        // manager's array.
        for (int i = 0; i < products.Length; i++)
        {
            Assert.Equal(products[i].name, Text($"card{i}/bg/productName"));
            Assert.Equal("Prix : " + products[i].price + " GNF", Text($"card{i}/bg/productPrice"));
            Assert.Equal(products[i].description, Text($"card{i}/productDescription"));
            Assert.Equal(products[i].categorie, Text($"card{i}/productCategorie"));
            Assert.Same(products[i].sprite, Find($"card{i}").transform.Find("productImage").GetComponent<Image>().sprite);
        }
        // Pinning the first card's price means the test fails if the products array is empty,
        // where the loop alone would pass.
        Assert.Equal("Prix : 25000 GNF", Text("card0/bg/productPrice"));
        Assert.Equal("idleAnim", Get<Animation>("BigProductImage").playing);
    }

    [Fact]
    public void FiltersKeepOneCategoryAndBringBackWhatAnEarlierFilterHid()
    {
        // The drag moves the list down first, so the next ListY check shows that choosing a filter
        // scrolls back to 0.
        Run("drag productsContener 700", "click ProductsManager BTN_SHOES");
        Assert.Equal(new[] { "card4", "card5" }, ActiveCards);
        Assert.Equal(0, ListY);
        // Going straight from shoes to shorts checks that a filter shows cards the previous filter
        // hid, rather than only hiding more.
        Run("click ProductsManager BTN_SHORTS");
        Assert.Equal(new[] { "card0", "card1" }, ActiveCards);
        Run("click ProductsManager BTN_PANTS");
        Assert.Equal(new[] { "card2", "card3" }, ActiveCards);
        Run("drag productsContener 700", "click ProductsManager BTN_ALL");
        Assert.Equal(6, ActiveCards.Length);
        Assert.Equal(0, ListY);
    }

    [Fact]
    public void PressingACardFillsTheDetailPanel()
    {
        // ButtonsPRESS on card3 copies that card's labels into BigProductImage. The sprite name
        // then ties the panel's image to index 3.
        Run("click card3 ButtonsPRESS");
        Assert.Equal(Text("card3/bg/productName"), Detail("bg/productName"));
        Assert.Equal(Text("card3/bg/productPrice"), Detail("bg/productPrice"));
        Assert.Equal(Text("card3/productDescription"), Detail("bg/productDescription"));
        Assert.Equal("product3", Find("BigProductImage").transform.Find("productImage").GetComponent<Image>().sprite.name);
        // Showing a product plays closeAnim on the panel, and BTN_BACK plays openAnim.
        Assert.Equal("closeAnim", Get<Animation>("BigProductImage").playing);
        Run("click ProductsManager BTN_BACK");
        Assert.Equal("openAnim", Get<Animation>("BigProductImage").playing);
    }

    [Fact]
    public void ScrollStaysBetweenBounds()
    {
        // A drag of 5000 stops at 1500 and a drag of -9000 stops at 0, while 700 lies inside that
        // range and is kept. A wait follows each drag before ListY is read.
        Run("drag productsContener 5000", "wait 0.1");
        Assert.Equal(1500, ListY);
        Run("drag productsContener -9000", "wait 0.1");
        Assert.Equal(0, ListY);
        Run("drag productsContener 700", "wait 0.1");
        Assert.Equal(700, ListY);
    }

    [Fact]
    public void ContactLinksOpenAndEscapeGoesBack()
    {
        // Each contact button writes an "open URL:" line to the captured console output, and
        // Escape then returns to the menu scene.
        Run("click ProductsManager BTN_CALL", "click ProductsManager BTN_FACEBOOK", "click ProductsManager BTN_WEBSITE", "key Escape", "wait 0.1");
        Assert.Contains("open URL: tel:+15555550100", output.ToString());
        Assert.Contains("open URL: https://www.facebook.com/shop.owner.example", output.ToString());
        Assert.Contains("open URL: https://www.facebook.com/shop-page-example/", output.ToString());
        Assert.Equal("menu", Scene);
    }
}
