/*
 * Holds the chosen wall and floor paint materials and a shared target material, all reachable
 * through the static instance. SetAllTextures and SetAllTilingTextures copy one paint's texture
 * onto the target material. The set…Interacted methods clear the interacted flag on every direct
 * child of a given parent, so those tasks can be done again.
 */
using UnityEngine;

public class PaintManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this object's Start has run, and scripts reading
    /// it earlier get null.
    /// </summary>
    public static PaintManager instance;

    public Material wallPaint;

    public Material FloorPaint;

    public Material targetMaterials;

    public GameObject Walls;

    // Start is called before the first frame update
    private void Start()
    {
        instance = this;
    }

    public void setTargetMaterial(Material mat)
    {
        targetMaterials = mat;
    }

    public void SetPaint(Material mat)
    {
        wallPaint = mat;
    }

    public void SetWalls(GameObject walls)
    {
        Walls = walls;
    }

    public void SetAllTextures()
    {
        // Writing the shared material's texture changes every renderer using that material. It
        // happens before the Walls check, so it applies even when Walls is unset.
        targetMaterials.mainTexture = instance.wallPaint.mainTexture;
        if (Walls != null)
        {
            for (int i = 0; i < Walls.transform.childCount; i++)
            {
            }
        }
        else
        {
            Debug.Log("set walls first");
        }
    }

    public void SetAllTilingTextures()
    {
        targetMaterials.mainTexture = instance.FloorPaint.mainTexture;
        if (Walls != null)
        {
            for (int i = 0; i < Walls.transform.childCount; i++)
            {
            }
        }
        else
        {
            Debug.Log("set walls first");
        }
    }

    public void setPaintInteracted(GameObject interactableObjects)
    {
        // Only direct children are reset, and each must carry a WallPaintController; otherwise
        // GetComponent yields null and setting the flag throws. The other three methods follow the
        // same rule with their own component types.
        for (int i = 0; i < interactableObjects.transform.childCount; i++)
        {
            interactableObjects.transform.GetChild(i).GetComponent<WallPaintController>().interacted = false;
        }
    }

    public void setTilingInteracted(GameObject interactableObjects)
    {
        for (int i = 0; i < interactableObjects.transform.childCount; i++)
        {
            interactableObjects.transform.GetChild(i).GetComponent<FloorTillingController>().interacted = false;
        }
    }

    public void setVaccumInteracted(GameObject interactableObjects)
    {
        for (int i = 0; i < interactableObjects.transform.childCount; i++)
        {
            interactableObjects.transform.GetChild(i).GetComponent<VaccumCleaningController>().interacted = false;
        }
    }

    public void setDisposeInteracted(GameObject interactableObjects)
    {
        for (int i = 0; i < interactableObjects.transform.childCount; i++)
        {
            interactableObjects.transform.GetChild(i).GetComponent<DisposableItems>().interacted = false;
        }
    }
}
