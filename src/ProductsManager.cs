/*
 * Fills a scrollable product list from the products array, keeps its scroll within set bounds, and
 * shows or hides items by category. Start writes each child's texts and image from the entry with
 * the same index. The filter buttons later compare against the category text written there.
 * BTN_BACK and the per-item Buttons script drive the enlarged view through animation clips, and
 * the remaining buttons open external links.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ProductsManager : MonoBehaviour
{
    public Product[] products;
    public GameObject productPrefab;
    public GameObject productsContener;
    public GameObject BigProductImage;
    /// <summary>
    /// Bounds for the container's anchored y, enforced every frame in Update. minScroll is also the
    /// position that every filter button resets to.
    /// </summary>
    public float minScroll, maxScroll;
    /// <summary>
    /// Child count is taken once in Start, and every loop in the class covers only these children.
    /// </summary>
    int chilCnt;
    // Start is called before the first frame update
    void Start()
    {
        chilCnt = productsContener.transform.childCount;   
       
        // Child i takes products[i], so products needs at least as many entries as the container
        // has children.
        for(int i = 0; i < chilCnt ; i++)
        {
            productsContener.transform.GetChild(i).transform.Find("bg/productName").GetComponent<Text>().text = products[i].name;
            // A price of 25000 shows as "Prix : 25000 GNF".
            productsContener.transform.GetChild(i).transform.Find("bg/productPrice").GetComponent<Text>().text = "Prix : " + products[i].price + " GNF";
            productsContener.transform.GetChild(i).transform.Find("productImage").GetComponent<Image>().sprite = products[i].sprite;
            productsContener.transform.GetChild(i).transform.Find("productDescription").GetComponent<Text>().text = products[i].description;
            productsContener.transform.GetChild(i).transform.Find("productCategorie").GetComponent<Text>().text = products[i].categorie;
        }

        // Starts the enlarged view on "idleAnim". Find succeeds only if the view is active at this
        // point.
        BigProductImage = GameObject.Find("BigProductImage");
        BigProductImage.GetComponent<Animation>().Play("idleAnim");
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Clamping also resets x to 0, whatever its value was.
        if(productsContener.GetComponent<RectTransform>().anchoredPosition.y < minScroll)
        {
            productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, minScroll);
        }

        if(productsContener.GetComponent<RectTransform>().anchoredPosition.y > maxScroll)
        {
            productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, maxScroll);
        }

        if(Input.GetKeyDown(KeyCode.Escape) ) 
            {
               SceneManager.LoadScene("menu"); 
            } 
    }

    public void BTN_BACK()
    {
        BigProductImage.GetComponent<Animation>().Play("openAnim");
    }

    public void BTN_CALL(){
        Application.OpenURL("tel:+15555550100");
           }

    public void BTN_FACEBOOK(){
     Application.OpenURL("https://www.facebook.com/shop.owner.example");    
    }

    public void BTN_WEBSITE(){
     Application.OpenURL("https://www.facebook.com/shop-page-example/");    
    }

    /// <summary>
    /// Reactivates every item and scrolls back to minScroll. Each category button starts from this
    /// state.
    /// </summary>
    public void BTN_ALL(){
        for(int i = 0; i < chilCnt; i++)
        {
           productsContener.transform.GetChild(i).gameObject.SetActive(true);
        }
         productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, minScroll);
    }

    public void BTN_SHORTS(){
        BTN_ALL();
        for(int i = 0; i < chilCnt; i++)
        {
           // An exact, case-sensitive match on the text Start copied from categorie. Every item
           // not labelled "dresse" is hidden.
           if(productsContener.transform.GetChild(i).transform.Find("productCategorie").GetComponent<Text>().text != "dresse")
           {
            productsContener.transform.GetChild(i).gameObject.SetActive(false);
           }
        }
         productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, minScroll);
    }

    public void BTN_PANTS(){
        BTN_ALL();
        for(int i = 0; i < chilCnt; i++)
        {
           // Only items whose category text is exactly "cap" stay visible.
           if(productsContener.transform.GetChild(i).transform.Find("productCategorie").GetComponent<Text>().text != "cap")
           {
            productsContener.transform.GetChild(i).gameObject.SetActive(false);
           }
        }
         productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, minScroll);   
    }

    public void BTN_SHOES(){
        BTN_ALL();
        for(int i = 0; i < chilCnt; i++)
        {
           // Only items whose category text is exactly "shoe" stay visible.
           if(productsContener.transform.GetChild(i).transform.Find("productCategorie").GetComponent<Text>().text != "shoe")
           {
            productsContener.transform.GetChild(i).gameObject.SetActive(false);
           }
        }
         productsContener.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, minScroll);   
    }
}
