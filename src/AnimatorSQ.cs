/*
 * Shows a player model that can be switched between three skin prefabs loaded from Resources. It
 * keeps the skin being browsed (indexSkin) apart from the skin last applied (applySkinType) and
 * from the index stored in SaveManager save data. Init must run first, because it builds listSkin,
 * reads the saved index and creates the first model. SkinNext and SkinBack wrap the index and
 * rebuild the model, ApplySkin commits the index to save data, and ResetSkin goes back to the
 * applied skin. A skin not marked bought has every material replaced with materialBlack.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnimatorSQ: MonoBehaviour {

	public Animator animator;
	public AnimatorScript animatorScript;
    /// <summary>
    /// Raised from the indexSkin setter with the new value on every assignment, even when the value
    /// is unchanged.
    /// </summary>
    public Action<int> eventUpdateCurrentSkin;
    private List<string> listSkin;

    public Material materialBlack;

    /// <summary>
    /// Skin last committed by Init or ApplySkin, and the one ResetSkin returns to.
    /// </summary>
    private SkinType applySkinType;
    private string dirPathRes = "PlayerSkin";
    private string pathSkinNegr = "negr";
    private string pathSkinCJ = "cj";
    private string pathSkinStickMan = "stickman";

    /// <summary>
    /// Stays at -1 until Init runs.
    /// </summary>
    private int _indexSkin = -1;

    public void Init() {
        // List positions 0..2 are the same indices that IsDoneBuy and SetBuy map to
        // skinPlayer0..skinPlayer2.
        listSkin = new List<string>() { pathSkinNegr, pathSkinCJ, pathSkinStickMan };
        indexSkin = Singleton<SaveManager>.Instance.saveUse.currentPlayer;
        // Turns the saved index into a list name and parses it case-insensitively into SkinType,
        // so a saved index outside 0..2 throws here.
        SkinType skinType = (SkinType)Enum.Parse(typeof(SkinType), listSkin[indexSkin], true);
        applySkinType = skinType;
        SetSkin(skinType);
    }

    private void SetSkin(SkinType skinType) {
        if (animator != null) {
            // Destroys the previous model so that only one model is a child of this object at a
            // time.
            Destroy(animator.gameObject);
        }
        GameObject goPlayerPrefab = null;

        if (skinType == SkinType.negr) {
            goPlayerPrefab = Resources.Load<GameObject>(dirPathRes + "/" + pathSkinNegr);
        } else if (skinType == SkinType.stickman) {
            goPlayerPrefab = Resources.Load<GameObject>(dirPathRes + "/" + pathSkinStickMan);
        } else if (skinType == SkinType.cj) {
            goPlayerPrefab = Resources.Load<GameObject>(dirPathRes + "/" + pathSkinCJ);
        }
        GameObject gameobject = GameObject.Instantiate(goPlayerPrefab);
        animator = gameobject.GetComponent<Animator>();
        animatorScript = gameobject.GetComponent<AnimatorScript>();
        // The instance is parented after it is created, and its local position is zeroed so the
        // model sits at this object's origin.
        gameobject.transform.SetParent(transform);
        gameobject.transform.localPosition = Vector3.zero;
        // The ownership check reads indexSkin rather than skinType, so the index must be set
        // before SetSkin runs, as ResetSkin does.
        if (IsDoneBuy() == false) {
            int count = animatorScript.goPlayer.GetComponent<Renderer>().materials.Length;
            // Builds a new array with one black entry per existing slot, so the renderer keeps the
            // same number of material slots.
            Material[] materials = new Material[count];
            for (int i = 0; i < count; i++) {
                materials[i] = materialBlack;
            }
            animatorScript.goPlayer.GetComponent<Renderer>().materials = materials;
        }
    }

    private int indexSkin {
        get { return _indexSkin; }
        set {
            // The event fires before the backing field changes, so a handler calling
            // GetCurrentIndexSkin still sees the old index.
            if (eventUpdateCurrentSkin != null)
                eventUpdateCurrentSkin(value);
            _indexSkin = value;
        }
    }
    public int GetCurrentIndexSkin() {
        return indexSkin;
    }
    public void SkinNext() {
        // The pre-increment goes through the setter, so at a wrap the event fires twice: from
        // index 2 it fires with 3, then with 0.
        if (++indexSkin >= listSkin.Count) {
            indexSkin = 0;
        }
        SwitchSkin();
    }

    public void SkinBack() {
        // From index 0 the event fires with -1, then with 2.
        if (--indexSkin < 0) {
            indexSkin = listSkin.Count - 1;
        }
        SwitchSkin();
    }

    public void SwitchSkin() {
        // Converts the index to SkinType by its integer value, whereas Init parses by name from
        // listSkin.
        SetSkin((SkinType)indexSkin);
    }

    /// <summary>
    /// Only records the choice; the model is not rebuilt and ownership is not checked.
    /// </summary>
    public void ApplySkin() {
        SkinType skinType = (SkinType)indexSkin;
        applySkinType = skinType;
        Singleton<SaveManager>.Instance.saveUse.currentPlayer = indexSkin;
    }

    public void ResetSkin() {
        // Does nothing when the browsed skin already equals the applied one.
        if (indexSkin != (int)applySkinType) {
            indexSkin = (int)applySkinType;
            SetSkin(applySkinType);
        }
    }

    /// <summary>
    /// Returns false for any index outside 0..2.
    /// </summary>
    public bool IsDoneBuy() {
        if (indexSkin == 0) {
            return Singleton<SaveManager>.Instance.saveUse.skinPlayer0;
        }
        if (indexSkin == 1) {
            return Singleton<SaveManager>.Instance.saveUse.skinPlayer1;
        }
        if (indexSkin == 2) {
            return Singleton<SaveManager>.Instance.saveUse.skinPlayer2;
        }
        return false;
    }

    public bool IsCurrentSelection() {
        return indexSkin == Singleton<SaveManager>.Instance.saveUse.currentPlayer;
    }

    /// <summary>
    /// Leaves save data unchanged for an index outside 0..2.
    /// </summary>
    public void SetBuy() {
        if (indexSkin == 0) {
            Singleton<SaveManager>.Instance.saveUse.skinPlayer0 = true;
        }
        else if (indexSkin == 1) {
            Singleton<SaveManager>.Instance.saveUse.skinPlayer1 = true;
        }
        else if (indexSkin == 2) {
            Singleton<SaveManager>.Instance.saveUse.skinPlayer2 = true;
        }
    }
}
