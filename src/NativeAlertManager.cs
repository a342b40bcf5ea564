/*
 * Shows native alert dialogs and, for two-button alerts, remembers which button should trigger a
 * callback. When a click matches that button, the named method is invoked on the stored script
 * after a quarter second. The pending request is cleared on every click, so each alert fires at
 * most once. Because the fields are static, only one request is held at a time.
 */
using UnityEngine;
using Prime31;

public class NativeAlertManager : MonoBehaviour
{
    internal static NativeAlertManager instance;

    internal static string actionButtonName = "none";
    internal static MonoBehaviour _scriptWithFunction;
    internal static string _functionToInvoke = string.Empty;
    
    public  NativeAlertManager () {}

    void Start(){
        instance = this;
        EtceteraAndroidManager.alertButtonClickedEvent+= OnAlertButtonClicked;
    }

    void OnDisable(){
        EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertButtonClicked;
    }

    void OnAlertButtonClicked(string buttonString){
        // For example, with actionButton "Yes", a "Yes" click invokes the method while a "No"
        // click only clears the request.
        if( (_scriptWithFunction!=null)  && buttonString == actionButtonName ){
            _scriptWithFunction.Invoke(_functionToInvoke,0.25f);
        }
        actionButtonName = "none";
        _scriptWithFunction = null;
        _functionToInvoke = string.Empty;
    }
    
    internal void ShowAlertWindowWithButtons(string title, string message, 
    string button1, string button2, string actionButton, string funtionToInvoke,MonoBehaviour scriptWithFuntion){
        actionButtonName = actionButton;
        _scriptWithFunction = scriptWithFuntion;
        _functionToInvoke = funtionToInvoke;

        Debug.Log("within Native alert manager"+ _scriptWithFunction+ "-"+funtionToInvoke);

        EtceteraAndroid.showAlert(title, message, button1,button2);

    }

    internal void ShowAlertWindowWithButton(string title, string message, 
    string button1){
        EtceteraAndroid.showAlert(title, message, button1);
    }
}
