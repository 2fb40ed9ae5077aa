/*
 * A flip card linked to a fantuxingPanel. Init resets it face down and loads its face sprite by
 * index; Show turns it face up in two 0.1-second quarter turns about y, swapping the back Image
 * for the child face at 90 degrees, and Hide reverses this after a 0.2-second tween on the panel's
 * timeGo. The back Image ignores clicks while the card is face up or turning.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class fanfanleItem : MonoBehaviour
{
    public int index;
    public bool isOK = false;
    public fantuxingPanel ftxPanel;
    // Use this for initialization
    void Start()
    {
      
    }

    public void Init(int i)
    {
        // A zero-length tween snaps the card back to its unrotated, face-down pose.
        transform.DOLocalRotate(new Vector3(0, 0, 0), 0);
        transform.GetComponent<Image>().enabled = true;
        transform.GetComponent<Image>().raycastTarget = true;
        isOK = false;
        transform.GetChild(0).gameObject.SetActive(false);

        index = i;
        SetImage(i);
    }
    public void SetImage(int index)
    {
        string str;
        if (index < 10)
        {
            // Names are padded to five characters for one- and two-digit indexes: 7 gives
            // item/10007 and 12 gives item/10012.
            str = "1000" + index;
        }
        else
        {
            str = "100" + index;
        }
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("item/" + str);
    }

    public void Show()
    {
        transform.DOLocalRotate(new Vector3(0, 90, 0), 0.1f).SetEase(AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f)).OnComplete(() =>
        {
            transform.GetComponent<Image>().enabled = false;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.DOLocalRotate(new Vector3(0, 180, 0), 0.1f).SetEase(AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f));
        });
        // Clicks are blocked at once, before the flip tween finishes.
        transform.GetComponent<Image>().raycastTarget = false;
    }
    public void Hide()
    {
        // Moving timeGo to world x 0 over 0.2 seconds delays the flip back until that move
        // completes.
        ftxPanel.timeGo.transform.DOMoveX(0,0.2f).OnComplete(() =>
        {
            transform.DOLocalRotate(new Vector3(0, 90, 0), 0.1f).SetEase(AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f)).OnComplete(() =>
            {
                transform.GetComponent<Image>().enabled = true;
                transform.GetChild(0).gameObject.SetActive(false);
                transform.DOLocalRotate(new Vector3(0, 0, 0), 0.1f).SetEase(AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f)).OnComplete(() =>
                {
                    // Clicks return only once the card is fully face down again.
                    transform.GetComponent<Image>().raycastTarget = true;
                });
            });
        });
      
    }
}
