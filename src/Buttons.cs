/*
 * Copies one catalogue item's picture, name, price and description into the shared enlarged view
 * when that item is pressed, then plays "closeAnim" on it. ProductsManager.BTN_BACK plays
 * "openAnim" on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public GameObject BigProductImage;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Looked up again each frame because GameObject.Find returns only active objects; while
        // the view is inactive this becomes null.
        BigProductImage = GameObject.Find("BigProductImage");
    }

    public void ButtonsPRESS()
    {
           // The item needs children "productImage", "productDescription", "bg/productName" and
           // "bg/productPrice". The view keeps its description under "bg" instead.
           BigProductImage.transform.Find("productImage").GetComponent<Image>().sprite = gameObject.transform.Find("productImage").GetComponent<Image>().sprite;
           BigProductImage.transform.Find("bg/productDescription").GetComponent<Text>().text = gameObject.transform.Find("productDescription").GetComponent<Text>().text;
           BigProductImage.transform.Find("bg/productName").GetComponent<Text>().text = gameObject.transform.Find("bg/productName").GetComponent<Text>().text;
           BigProductImage.transform.Find("bg/productPrice").GetComponent<Text>().text = gameObject.transform.Find("bg/productPrice").GetComponent<Text>().text;
           BigProductImage.GetComponent<Animation>().Play("closeAnim");
    }

}
