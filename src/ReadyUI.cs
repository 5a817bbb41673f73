/*
 * Plays a four-second countdown each time the object is enabled. It sets the game state to ready,
 * then shows label3, label2, label1 and labelGO in turn for one second each, and finally hides all
 * four. Awake hides every label first so that none are visible before the sequence starts.
 */
using System;
using UnityEngine;

[Serializable]
public class ReadyUI : MonoBehaviour
{
    public GameObject label1;
    public GameObject label2;
    public GameObject label3;
    public GameObject labelGO;

    public virtual void Awake()
    {
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
    }

    public virtual void OnEnable()
    {
        // OnEnable runs on every enable, so disabling and re-enabling the object restarts the
        // countdown from label3.
        StartCoroutine_Auto(ready());
    }

    private System.Collections.IEnumerator ready()
    {
        // The state is set before any label appears, and this coroutine never changes it
        // afterward.
        Player.gameState = Constant.State_Ready;
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(true);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(true);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(true);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(true);
        yield return new WaitForSeconds(1);
        // After the last one-second wait, all four labels are hidden again.
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
