using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A label whose Text shows the current language's text for its key.
/// </summary>
public class TLabel : MonoBehaviour {
    public string key;

    void Start() {
        TLabelLocalize.Instance.Add(gameObject);
        Set();
    }

    public void Set() {
        GetComponent<Text>().text = TLabelLocalize.Instance.GetTextByKey(key);
    }

    void OnDestroy() {
        if (TLabelLocalize.isActive)
            TLabelLocalize.Instance.Remove(gameObject);
    }
}
