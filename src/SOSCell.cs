/*
 * Represents one board square. It holds its id and letter, takes the controller's chosen letter
 * when tapped or chosen by the computer, and shows a matching sprite. While enabled, it listens on
 * ongridselect and disables its own button when its id is broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class SOSCell : MonoBehaviour {
    public Button button;
    public int id;
    public Sprite[] UserSprite;
    public Sprite[] OppSprite;

    public Sprite Title;
    
    private PlayingScript controller;
    private string sideValue = string.Empty;

    public void setControllerRefrence (PlayingScript value) {
        controller = value;
    }
    private void OnEnable () {
        PlayingScript.ongridselect+=GridSelect;
    }
    private void OnDisable()
    {
        PlayingScript.ongridselect-=GridSelect;
    }

    private void GridSelect(int _id)
    {
        if(id==_id)
        {
            button.interactable=false;
        }
    }

    public  void setSide () {
        if (controller.IsPlayer1Turn()) {//Double check if it is player's turn
            sideValue = controller.GetPlayerSideValue ();
            PlayingScript.Ongridselecttion(id);
            // CheckIsWinner runs before the sprite is set, so SetButtonImage sees the turn as that
            // call left it.
            controller.CheckIsWinner (this, true);
            SetButtonImage (true);
            
        }
        
    }
    public void SetComputerSide()
    {
        // Placement proceeds only when IsPlayer1Turn is false, which never happens in local mode.
        if(!controller.IsPlayer1Turn())
        {
            sideValue = controller.GetPlayerSideValue ();
            PlayingScript.Ongridselecttion(id);
            controller.CheckIsWinner (this, true);
            SetButtonImage (false);
        }
    }
    private void SetButtonImage (bool isFirst) {
        // In local mode, the opponent sprites are used whenever it is player 1's turn at this
        // point.
        if(!controller.IsGuestUserTurn() && GS.Inst.isLocal)
        {
            isFirst=false;
        }

        if (sideValue == "S") {
            button.image.sprite = isFirst ? UserSprite[0] : OppSprite[0];
        } else if (sideValue == "O") {
            button.image.sprite = isFirst ? UserSprite[1] : OppSprite[1];
        }
        else
        {
            button.image.sprite=Title;
        }
        
    }
    public string GetSideValue () {
        return sideValue;
    }
    public void SetInteractable (bool value) {
        button.interactable = value;
    }
    /// <summary>
    /// With the letter cleared, SetButtonImage shows the Title sprite.
    /// </summary>
    public void Reset () {
        SetInteractable (true);
        sideValue = string.Empty;
        SetButtonImage(false);
    }
}
