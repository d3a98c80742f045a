/*
 * When XR is enabled, trims each child BoxCollider every frame so that it covers only the part of
 * its element inside the parent rect, the view. GetElements caches each collider with its
 * RectTransform and starting rect height. Update rebuilds that cache when it is empty, when the
 * child count differs from the one LateUpdate stored last frame, or when the first cached collider
 * is gone; otherwise it runs Check on every element.
 */
using System;
using UnityEngine;
using UnityEngine.XR;

public class UpgradeMoveNew : MonoBehaviour
{
    public infoElement[] elements;

    private RectTransform view;
    public Vector3[] viewConers = new Vector3[4];
    private int childCount;

    private void Start()
    {        
        GetElements();
    }

    public void GetElements()
    {
        view = this.transform.parent.GetComponent<RectTransform>();
        var col = this.transform.GetComponentsInChildren<BoxCollider>();
        elements = new infoElement[col.Length];
        for (int i = 0; i < col.Length; i++)
        {
            elements[i] = new infoElement();
            elements[i].collider = col[i];
            elements[i].rectTransform = col[i].GetComponent<RectTransform>();
            // Rect height, used as the collider's full height.
            elements[i].startHeight = elements[i].rectTransform.rect.height;
        }
    }

    private void Check(infoElement element)
    {
        Vector3[] corners = new Vector3[4];

        view.GetWorldCorners(viewConers);
        element.rectTransform.GetWorldCorners(corners);

        // Corners in view-local space; the tests below treat y 0 as the view's top edge and
        // -height as its bottom, which holds when the view's pivot sits on its top edge.
        Vector3 lowPoint = view.transform.InverseTransformPoint(corners[0]);
        Vector3 topPoint = view.transform.InverseTransformPoint(corners[1]);

        // outTop above 0 means the element's top is above the view; outBot above 0 means its
        // bottom is below it.
        element.outTop = topPoint.y;
        element.outBot = Math.Abs(lowPoint.y) - view.rect.height;

        float distance = topPoint.y; //Visible upper border
        float distanceBot = Math.Abs(lowPoint.y) - view.rect.height; // Visible lowerr border

        ////Check if out of bounds
        if ((Math.Abs(topPoint.y) >= view.rect.height)||(lowPoint.y>=0))
        {
            // An element wholly outside the view is disabled and restored to full size, just once.
            if (element.collider.enabled == true)
            {
                element.collider.enabled = false; //Disable collider
                element.collider.size = new Vector3(element.collider.size.x, element.startHeight, element.collider.size.z); //returns it's start size
                element.collider.center = new Vector3(element.collider.center.x, 0f, element.collider.center.z);
            }            
        }
        else
        {
            element.collider.enabled = true; //Enable collider
            if (distance > 0) // Upper check
            {                
                // Trims the part above the top and shifts the center down by half: startHeight 100
                // with 20 above gives 80 centered at -10.
                element.collider.size = new Vector3(element.collider.size.x, element.startHeight - distance, element.collider.size.z); //Change height
                element.collider.center = new Vector3(element.collider.center.x, -(distance/2), element.collider.center.z);
            }
            if (distanceBot > 0)
            {
                // The bottom trim mirrors it; if both sides overflow, this one wins.
                element.collider.size = new Vector3(element.collider.size.x, element.startHeight - distanceBot, element.collider.size.z); //Change height
                element.collider.center = new Vector3(element.collider.center.x, distanceBot / 2, element.collider.center.z);
            }
            // Fully visible: restore full size only when it has changed.
            if ((distance <= 0) && (distanceBot <= 0) && (element.collider.size.y != element.startHeight))
            {
                element.collider.size = new Vector3(element.collider.size.x, element.startHeight, element.collider.size.z); //returns it's start size
                element.collider.center = new Vector3(element.collider.center.x, 0f, element.collider.center.z);
            }
        }
    }

    void Update()
    {
        if (XRSettings.enabled && (this.transform.childCount>0))
        {

            if (elements.Length == 0)
            {
                GetElements();
                return;
            }

            if (childCount != this.transform.childCount)
            {
                GetElements();
                return;
            }

            if (elements[0].collider == null)
            {
                GetElements();
                return;
            }

            for (int i = 0; i < elements.Length; i++)
            {
                Check(elements[i]);
            }
        }
        
    }

    private void LateUpdate()
    {
        // Stores the count after Update, so next frame's Update can detect children added or
        // removed.
        childCount = this.transform.childCount;
    }
}
