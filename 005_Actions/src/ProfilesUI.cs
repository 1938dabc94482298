/*
 * Drives a set of NGUI windows for player profiles: listing, creating, viewing, deleting, logging
 * in, registering, password change and recovery, and a choice between server and local data. Each
 * Show method makes one panel visible and hides the rest through ShowPanel, whose bool fields
 * mirror each panel's state. Most actions read viewProfileIndex, which ViewProfileAt sets before
 * starting a PRMGR sync whose callbacks reopen the profile view or, through WhatToDo, the choice
 * window. The choice and confirm windows share one stored callback that the Confirm and Cancel
 * handlers fire with true or false. Network requests run as SDNet coroutines and report to On
 * handlers that show the returned text as a label key.
 */
using UnityEngine;

public class ProfilesUI : MonoBehaviour
{
    /// <summary>
    /// Panels toggled by ShowPanel, which reads each one's Animation component and default clip
    /// whenever it shows or hides that panel.
    /// </summary>
    public Transform     profileList;
    public Transform     createProfile;
    public Transform     viewProfile;
    public Transform     deleteProfile;
    public Transform     loginWindow;
    public Transform     registerWindow;
    public Transform     confirmWindow;
    public Transform     choiceWindow;
    public Transform     changePwdWindow;
    public Transform     forgotPwdWindow;
    public Transform     progressWindow;
    public Transform     scaffold;

    /// <summary>
    /// When assigned, ShowProgressWindow instantiates this prefab instead of animating
    /// progressWindow.
    /// </summary>
    public GameObject    loadingPrefab;

    // create profile window state
    public UIInput       createProfileNameInput;

    // profile view window state
    public UIInput       viewProfileNameInput;
    /// <summary>
    /// Login button in the profile view; ShowViewProfile rewires its UIButtonMessage target each
    /// time the view opens.
    /// </summary>
    public UIButton      viewProfileLoginButton;
    public UILabel       viewProfileLoginLabel;

    // login window state
    public UIInput       loginWindowLoginInput;
    public UIInput       loginWindowPasswordInput;
    /// <summary>
    /// Written every frame by Update while the login window flag is set.
    /// </summary>
    public UILabelDynamic loginWindowStatusLabel;

    // register window state
    public UIInput       registerWindowLoginInput;
    public UIInput       registerWindowPasswordInput;
    public UIInput       registerWindowNameInput;
    public UILabelDynamic registerWindowStatusLabel;

    // confirm window state
    public UILabelDynamic confirmWindowMessageLabel;
    public UIButton      confirmWindowYesButton;
    public UIButton      confirmWindowNoButton;

    /// <summary>
    /// Server and local score and XP values filled by ShowChoiceWindow so both copies can be
    /// compared before choosing.
    /// </summary>
    public UILabel       serverProfileScoreLabel;
    public UILabel       serverProfileXpLabel;
    public UILabel       localProfileScoreLabel;
    public UILabel       localProfileXpLabel;

    // change profile password
    public UIInput       oldPwdInput;
    public UIInput       newPwdInput;
    public UILabelDynamic changePwdStatusLabel;

    // forgot profile password
    public UIInput       emailInput;
    public UILabelDynamic forgetPwdStatusLabel;

    /// <summary>
    /// Slot passed to ProfilePrefs.Create; -1 until CreateProfileAt stores one.
    /// </summary>
    private int           createProfileIndex = -1;
    /// <summary>
    /// Profile slot that the view, login, sync, delete and password actions work on; -1 until
    /// ViewProfileAt sets it, and Update polls it while the login window flag is set.
    /// </summary>
    private int           viewProfileIndex = -1;

    /// <summary>
    /// Mirror of each panel's visibility as last set by ShowPanel. With fade on, ShowPanel only
    /// animates when the requested state differs from the flag, so a flag out of step with its
    /// panel skips the animation.
    /// </summary>
    private bool          profileListShown = true;
    private bool          createProfileShown = true;
    private bool          viewProfileShown = true;
    private bool          deleteProfileShown = true;
    private bool          loginWindowShown = true;
    private bool          registerWindowShown = true;
    private bool          confirmWindowShown = true;
    private bool          choiceWindowShown = true;
    private bool          changePwdWindowShown = true;
    private bool          forgotPwdWindowShown = true;
    private bool          progressWindowShown = true;
    /// <summary>
    /// Guards the one-time panel reset in Awake.
    /// </summary>
    private bool          once = true;

    /// <summary>
    /// Answer from the confirm or choice window: true from Confirm, false from Cancel.
    /// </summary>
    public delegate void OnConfirmResult(bool positive);

    /// <summary>
    /// Set by ShowChoiceWindow or ShowConfirmWindow and not cleared afterwards, so Confirm and
    /// Cancel call whichever of those windows opened last.
    /// </summary>
    private OnConfirmResult confirmCallback;
    /// <summary>
    /// Held from WhatToDo until OnWhatToDo acts on it and clears it.
    /// </summary>
    private PRMGR.Profile.UserChoice userChoice;
    /// <summary>
    /// Instance of loadingPrefab while the progress indicator is shown.
    /// </summary>
    private GameObject loadingObj;
    /// <summary>
    /// True between ShowProfileList and HideAll; lets ShowProfileList re-enable UIInput components
    /// only when coming from the hidden state HideAllNoFade leaves them disabled in.
    /// </summary>
    private bool visible = false;
    /// <summary>
    /// Set after a successful password recovery to block further RequestPwd calls until
    /// ShowLoginWindowProfile clears it.
    /// </summary>
    private bool closeRecoverPW = false;

    #region public interface

    public bool IsVisible
    {
        get {return visible;}
    }

    /// <summary>
    /// Hides every panel at once with no animation, then disables all UIInput components under this
    /// transform so hidden fields take no input; ShowProfileList turns them back on.
    /// </summary>
    public void HideAllNoFade()
    {
        HideAll(false);
        utiles.enableByType<UIInput>(transform, false);
    }
    /// <summary>
    /// Public entry point that opens the UI on the profile list with animation.
    /// </summary>
    public void Show()
    {
        ShowProfileList(true);
    }
    /// <summary>
    /// Marks the UI hidden, deactivates the scaffold and its children, and hides every panel,
    /// animated unless fade is false.
    /// </summary>
    public void HideAll(bool fade = true)
    {
        visible = false;
        scaffold.gameObject.SetActiveRecursively(false);

        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);

    }

    /// <summary>
    /// Saves profile prefs, restores inputs and the scaffold, and leaves only the profile list
    /// visible; most flows that finish an action end here.
    /// </summary>
    public void ShowProfileList(bool fade = true)
    {
        ProfilePrefs.Save();

        // Inputs are enabled once per return from hidden, not on every reopening of the list.
        if (!visible) {
            utiles.enableByType<UIInput>(transform, true);
        }

        visible = true;        

        scaffold.gameObject.SetActiveRecursively(true);


        ShowPanel(profileList, ref profileListShown, true, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    #endregion

    /// <summary>
    /// Reads the VCityPediaArticleManager singleton and discards the string, subscribes to the
    /// ProfilePrefs events, then runs OnProfileInitialized once so labels refresh without waiting
    /// for the event.
    /// </summary>
    void Initialize()
    {
        VCityPediaArticleManager.Instance.ToString();

        ProfilePrefs.ProfileInitialized += OnProfileInitialized;
        ProfilePrefs.ProfileSerialize += OnProfileSerialize;

        OnProfileInitialized();
    }

    /// <summary>
    /// Called on the ProfileInitialized event and once from Initialize; asks UILabelDynamic to
    /// refresh its values.
    /// </summary>
    void OnProfileInitialized()
    {
        UILabelDynamic.RefreshValues();
    }

    void OnProfileSerialize()
    {
    }
    #region Unity lifecycle
    void Start()
    {
    }

    /// <summary>
    /// Polls each frame: while the login window flag is set, the login progress text for
    /// viewProfileIndex goes into the status label as a text key, so the label follows the attempt
    /// DoLogin starts, which passes no failure callback.
    /// </summary>
    void Update()
    {
        if(loginWindowShown && loginWindowStatusLabel != null)
        {
            string value = PRMGR.Instance.GetProfileLoginProgressStatus(viewProfileIndex);
            loginWindowStatusLabel.TextKey = value;
        }
    }

    /// <summary>
    /// Once, resets each panel's scale to 1 and toggles it inactive then active, then hides
    /// everything without animation so the UI starts hidden with inputs disabled. The first eight
    /// transforms are used without null checks and must be assigned; the last four are optional.
    /// </summary>
    void Awake()
    {
        if(once)
        {
            once = false;

            // workaroud for ngui reference bugs
            profileList.localScale = new Vector3(1, 1, 1);
            profileList.gameObject.SetActiveRecursively(false);
            profileList.gameObject.SetActiveRecursively(true);

            createProfile.localScale = new Vector3(1, 1, 1);
            createProfile.gameObject.SetActiveRecursively(false);
            createProfile.gameObject.SetActiveRecursively(true);

            viewProfile.localScale = new Vector3(1, 1, 1);
            viewProfile.gameObject.SetActiveRecursively(false);
            viewProfile.gameObject.SetActiveRecursively(true);

            deleteProfile.localScale = new Vector3(1, 1, 1);
            deleteProfile.gameObject.SetActiveRecursively(false);
            deleteProfile.gameObject.SetActiveRecursively(true);

            loginWindow.localScale = new Vector3(1, 1, 1);
            loginWindow.gameObject.SetActiveRecursively(false);
            loginWindow.gameObject.SetActiveRecursively(true);

            registerWindow.localScale = new Vector3(1, 1, 1);
            registerWindow.gameObject.SetActiveRecursively(false);
            registerWindow.gameObject.SetActiveRecursively(true);

            progressWindow.localScale = new Vector3(1, 1, 1);
            progressWindow.gameObject.SetActiveRecursively(false);
            progressWindow.gameObject.SetActiveRecursively(true);

            scaffold.localScale = new Vector3(1, 1, 1);
            scaffold.gameObject.SetActiveRecursively(false);
            scaffold.gameObject.SetActiveRecursively(true);

            if(confirmWindow != null) {
                confirmWindow.localScale = new Vector3(1, 1, 1);
                confirmWindow.gameObject.SetActiveRecursively(false);
                confirmWindow.gameObject.SetActiveRecursively(true);
            }

            if(choiceWindow != null) {
                choiceWindow.localScale = new Vector3(1, 1, 1);
                choiceWindow.gameObject.SetActiveRecursively(false);
                choiceWindow.gameObject.SetActiveRecursively(true);
            }

            if(changePwdWindow != null) {
                changePwdWindow.localScale = new Vector3(1, 1, 1);
                changePwdWindow.gameObject.SetActiveRecursively(false);
                changePwdWindow.gameObject.SetActiveRecursively(true);
            }

            if(forgotPwdWindow != null) {
                forgotPwdWindow.localScale = new Vector3(1, 1, 1);
                forgotPwdWindow.gameObject.SetActiveRecursively(false);
                forgotPwdWindow.gameObject.SetActiveRecursively(true);
            }

            // Leaves every Shown flag and visible false, in step with the hidden panels.
            HideAllNoFade();
        }
    }


    /// <summary>
    /// Both the success and failure callback of the sync started in OnEnable; each only removes the
    /// progress indicator.
    /// </summary>
    void OnEnableSyncDone()
    {
        ShowProgressWindow(false, true);
    }

    /// <summary>
    /// When the stored playerXP differs from ProfilePrefs.Score, saves and syncs the current
    /// profile behind the progress indicator; no user-choice handler is passed. Example: playerXP
    /// 120 and Score 150 start a sync, equal values skip it.
    /// </summary>
    void OnEnable()
    {
        float xp = ProfilePrefs.GetFloat("playerXP", 0);

        if(xp != ProfilePrefs.Score)
        {
            ProfilePrefs.Save();

            ShowProgressWindow(true, true);

            PRMGR.Instance.
            ProfilesSync(ProfilePrefs.ProfileIndex, OnEnableSyncDone, OnEnableSyncDone, null);

        }

    }

    #endregion

    /// <summary>
    /// Target of the view's login button when the profile is logged in, set by name in
    /// ShowViewProfile, so renaming it breaks that button. Resyncs viewProfileIndex, returning to
    /// the view on either outcome or to the choice window through WhatToDo.
    /// </summary>
    void Sync()
    {
        PRMGR.Instance.
            ProfilesSync(viewProfileIndex, 
                         OpenProfileView, 
                         OpenProfileView, 
                         WhatToDo);

        ShowProgressWindow(true, true);
    }

    void onSyncFinish()
    {
        ShowProgressWindow(false, true);
    }

    /// <summary>
    /// Receives the sync's UserChoice, keeps it for OnWhatToDo, drops the progress indicator and
    /// opens the choice window with the server values from userChoice.Reply.
    /// </summary>
    void WhatToDo(PRMGR.Profile.UserChoice userChoice)
    {
        this.userChoice = userChoice;
        ShowProgressWindow(false, true);

        ShowChoiceWindow(OnWhatToDo, userChoice.Reply, true);
    }

    /// <summary>
    /// Choice window answer: Confirm (true) downloads the server copy, Cancel (false) uploads the
    /// local one; the choice is then cleared and the profile list shown.
    /// </summary>
    public void OnWhatToDo(bool download)
    {
        ShowProgressWindow(true, true);

        if(download) {
            userChoice.DownloadFromServer();
        } else {
            userChoice.UploadLocal();
        }

        this.userChoice = null;
    
        ShowProfileList();


    }

    #region UI callbacks

    // create profile window

    void ShowCreateProfile(bool fade = true)
    {
        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, true, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // view profile window

    void ShowViewProfile(bool fade = true)
    {
        // The name field is read-only while the profile is logged in and editable otherwise;
        // UpdateProfile later reads it.
        if(viewProfileNameInput != null) {
            viewProfileNameInput.text = PRMGR.Instance.GetProfileName(viewProfileIndex);

            if(PRMGR.Instance.IsProfileLogged(viewProfileIndex)) {
                viewProfileNameInput.enabled = false;
            } else {
                viewProfileNameInput.enabled = true;
            }
        }

        if(viewProfileLoginLabel != null) {
            viewProfileLoginLabel.text = PRMGR.Instance.GetProfileLoginStatus(viewProfileIndex);
        }

        // Repoints the single login button: UIButtonMessage calls the named method on this
        // gameObject, so a logged-in profile gets Sync and any other gets LoginProfile, and both
        // names must match methods here.
        if(viewProfileLoginButton != null) {
            UIButtonMessage message = viewProfileLoginButton.GetComponent<UIButtonMessage>();
            if(message != null) {
                message.target = gameObject;

                if(PRMGR.Instance.IsProfileLogged(viewProfileIndex)) {
                    message.functionName = "Sync";
                } else {
                    message.functionName = "LoginProfile";
                }
            }
        }

        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, true, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // delete profile window

    void ShowDeleteProfile(bool fade = true)
    {
        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, true, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // login window

    void ShowLoginWindowProfile()
    {
        // Fixed to true because this method is also called by name through Invoke, which only
        // calls parameterless methods.
        bool fade = true;

        // Reopening the login window allows another password recovery request.
        closeRecoverPW = false;

        PRMGR.Instance.PrepareLoginProfile();

        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, true, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // register window

    void ShowRegisterWindowProfile(bool fade = true)
    {
        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, true, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(progressWindow, ref progressWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // choice window

    void ShowChoiceWindow(OnConfirmResult callback, 
                          PRMGR.ProfileReplay reply, 
                          bool fade = true)
    {
        // Confirm and Cancel will route to this callback, which is OnWhatToDo when called from
        // WhatToDo.
        confirmCallback = callback;

        if(serverProfileScoreLabel != null)
        {
            // Adding 0.5 before the int cast rounds non-negative scores half up: 12.5 becomes 13
            // and 12.4 becomes 12; negative values truncate toward zero after the shift, so -2.7
            // becomes -2.
            serverProfileScoreLabel.text = ((int)(reply.score + 0.5f)).ToString()  ;
        }

        if(serverProfileXpLabel != null)
        {
            serverProfileXpLabel.text = reply.xp.ToString();
        }

        if(localProfileScoreLabel != null)
        {
            // Local values for the same slot, rounded the same way so both sides compare directly.
            localProfileScoreLabel.text =  ((int)(PRMGR.Instance.GetProfileScore(viewProfileIndex) + 0.5f)).ToString()  ;
        }

        if(localProfileXpLabel != null)
        {
            localProfileXpLabel.text = PRMGR.Instance.GetProfileXp(viewProfileIndex).ToString();
        }

        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(choiceWindow, ref choiceWindowShown, true, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // confirm window

    void ShowConfirmWindow(OnConfirmResult callback, 
                           string message, 
                           string buttonYes = "Yes", 
                           string buttonNo = "No", 
                           bool fade = true)
    {
        // Button captions and message are handed to UILabelDynamic as TextKey values, so arguments
        // such as "Yes", "No" and "Sure?" are keys rather than shown text.
        confirmCallback = callback;

        if(confirmWindowYesButton != null) {
            UILabelDynamic label = confirmWindowYesButton.GetComponentInChildren<UILabelDynamic>();
            if(label != null) {
                label.TextKey = buttonYes;
            }
        }

        if(confirmWindowNoButton != null) {
            UILabelDynamic label = confirmWindowNoButton.GetComponentInChildren<UILabelDynamic>();
            if(label != null) {
                label.TextKey = buttonNo;
            }
        }

        if(confirmWindowMessageLabel != null) {
            confirmWindowMessageLabel.TextKey = message;
        }

        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, true, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }


    // forget password window

    void ShowForgotPwdWindow(bool fade = true)
    {

        // Prefills only when both inputs exist; an empty login gives an empty email field.
        if(emailInput != null && loginWindowLoginInput != null) {
            // copy login to email
            emailInput.text = loginWindowLoginInput.text;
        }


        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, false, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, true, fade);
    }

    // change password window

    void ShowChangePwdWindow(bool fade = true)
    {
        ShowPanel(profileList, ref profileListShown, false, fade);
        ShowPanel(createProfile, ref createProfileShown, false, fade);
        ShowPanel(viewProfile, ref viewProfileShown, false, fade);
        ShowPanel(deleteProfile, ref deleteProfileShown, false, fade);
        ShowPanel(loginWindow, ref loginWindowShown, false, fade);
        ShowPanel(registerWindow, ref registerWindowShown, false, fade);
        ShowPanel(confirmWindow, ref confirmWindowShown, false, fade);
        ShowPanel(changePwdWindow, ref changePwdWindowShown, true, fade);
        ShowPanel(forgotPwdWindow, ref forgotPwdWindowShown, false, fade);
    }

    // Create Profile

    public void CreateProfileAt(int profileIndex)
    {
        // Remembers which slot CreateProfile fills and clears any name left from an earlier
        // creation.
        createProfileIndex = profileIndex;

        if(createProfileNameInput != null) {
            createProfileNameInput.text = string.Empty;
        }

        ShowCreateProfile();
    }

    // Open profile list

    public void OpenProfileList()
    {
        ProfilePrefs.Save();

        ShowProfileList();
    }

    // Create

    public void CreateProfile()
    {
        // An empty or missing name creates nothing, yet the list is still reopened.
        if(createProfileNameInput != null &&
           createProfileNameInput.text.Length > 0) {
            ProfilePrefs.Create(createProfileIndex, createProfileNameInput.text);
        }

        OpenProfileList();
    }

    // open view profile

    public void OpenProfileView()
    {

        // Sync callback for both outcomes: removes the progress indicator and refreshes the view
        // from PRMGR.
        ShowProgressWindow(false, true);

        ShowViewProfile();
    }

    // View Profile

    public void ViewProfileAt(int profileIndex)
    {
        // Later view actions use this slot, so it is set before the sync whose callbacks read it.
        viewProfileIndex = profileIndex;

        // SYNC is here


        PRMGR.Instance.
            ProfilesSync(viewProfileIndex, 
                         OpenProfileView, 
                         OpenProfileView, 
                         WhatToDo);

        ShowProgressWindow(true, true);
    }

    // Update Profile

    public void UpdateProfile()
    {
        // Blank names are ignored; the list reopens either way.
        if(viewProfileNameInput != null &&
           viewProfileNameInput.text.Length > 0) {
            PRMGR.Instance.UpdateProfile(viewProfileIndex, viewProfileNameInput.text);
        }
        OpenProfileList();
    }

    // Select

    public void SelectProfile()
    {
        // Makes the viewed slot the active profile through ProfilePrefs.
        ProfilePrefs.Open(viewProfileIndex);

        OpenProfileList();
    }

    // Confirm delete

    public void ConfirmDeleteProfile()
    {
        // Only opens the delete panel; no deletion happens here.
        ShowDeleteProfile();
    }

    // Delete Profile

    public void DeleteProfile()
    {
        PRMGR.Instance.DeleteProfile(viewProfileIndex);

        // workaround - Validate cautiously sets valid profile if no profiles set
        ProfilePrefs.Validate();

        OpenProfileList();
    }

    // Login

    public void LoginProfile()
    {
        // Named target for the view's login button when the profile is not logged in.
        ShowLoginWindowProfile();
    }

    /// <summary>
    /// Asks through the confirm window, with OnUndoConfirm receiving the answer.
    /// </summary>
    public void UndoLoginProfile()
    {
        ShowConfirmWindow(
            OnUndoConfirm, 
            "Sure?"
            );
    }

    /// <summary>
    /// Yes starts the undo behind the progress indicator; no goes back to the view, which resyncs
    /// the profile.
    /// </summary>
    public void OnUndoConfirm(bool delete)
    {
        if(delete) {
            PRMGR.Instance.UndoLoginProfile(viewProfileIndex,
                                           OnUndoLoginProfile);

            ShowProgressWindow(true, true);
        } else {
            ViewProfileAt(viewProfileIndex);
        }
    }

    /// <summary>
    /// Ignores the success flag: either way the view is reopened through a fresh sync.
    /// </summary>
    public void OnUndoLoginProfile(bool succeeded)
    {
        ViewProfileAt(viewProfileIndex);
    }

    /// <summary>
    /// Needs both login fields and otherwise does nothing. No failure handler is passed; the login
    /// window's status label, refreshed in Update, is what changes on screen during the attempt.
    /// </summary>
    public void DoLogin()
    {
        if(loginWindowLoginInput == null || loginWindowPasswordInput == null) {
            return;
        }

        string login = loginWindowLoginInput.text.ToString();
        string password = loginWindowPasswordInput.text.ToString();

        PRMGR.Instance.LoginProfile(viewProfileIndex, 
                                    login, 
                                    password,
                                    OnLoginSucceed,
                                    null);
    }

    /// <summary>
    /// After login, syncs the slot; lambdas wrap ShowViewProfile because its optional fade
    /// parameter keeps it from matching the parameterless callback type that OpenProfileView fits.
    /// </summary>
    public void OnLoginSucceed(string name)
    {
        PRMGR.Instance.
            ProfilesSync(viewProfileIndex, 
                         delegate { ShowViewProfile(); },
                         delegate { ShowViewProfile(); },
                         WhatToDo);
    }

    // Register

    public void Register()
    {
        // Clears any message left by an earlier failed registration before the window opens.
        if(registerWindowStatusLabel != null) {
            registerWindowStatusLabel.TextKey = string.Empty;
        }

        ShowRegisterWindowProfile();
    }

    public void DoRegister()
    {
        string login = null;
        string password = null;
        string name = null;

        if(registerWindowLoginInput != null) {
            login = registerWindowLoginInput.text.ToString();
        }

        if(registerWindowPasswordInput != null) {
            password = registerWindowPasswordInput.text.ToString();
        }

        if(registerWindowNameInput != null) {
            name = registerWindowNameInput.text;
        }

        // Returns early when the login, password or name field is missing.
        if(login == null || password == null || name == null) {
            return;
        }

        // SDNet.Register runs as a coroutine on this component and reports to OnRegister.
        StartCoroutine(SDNet.Instance.Register(OnRegister, login, password, name));
    }

    /// <summary>
    /// On success, copies the registration credentials into the login window and logs in at once
    /// for viewProfileIndex; any other code puts the returned result text in the register status
    /// label.
    /// </summary>
    public void OnRegister(SDNet.ReturnCode code, string result, byte [] bytes)
    {
        if(code == SDNet.ReturnCode.SUCCESS)
        {
            string login = null;
            string password = null;

            if(registerWindowLoginInput != null) {
                login = registerWindowLoginInput.text.ToString();
            }

            if(registerWindowPasswordInput != null) {
                password = registerWindowPasswordInput.text.ToString();
            }

            // Without the login fields there is nowhere to put the credentials, so the automatic
            // login is skipped.
            if(loginWindowLoginInput == null || loginWindowPasswordInput == null) {
                return;
            }

            loginWindowLoginInput.text = login;
            loginWindowPasswordInput.text = password;

            // Shown first so the login window flag is set and Update tracks the login that DoLogin
            // starts.
            ShowLoginWindowProfile();

            DoLogin();
        }
        else
        {
            if(registerWindowStatusLabel != null) {
                registerWindowStatusLabel.TextKey = result;
            }
        }
    }

    // Forgot password

    public void Forgot()
    {
        ShowForgotPwdWindow();
    }

    /// <summary>
    /// Sends a recovery request for the typed email behind the progress indicator, unless one
    /// already succeeded since the login window was last opened.
    /// </summary>
    public void RequestPwd()
    {
        if(closeRecoverPW)
            return;

        if(emailInput != null) {
            ShowProgressWindow(true, true);

            StartCoroutine(SDNet.Instance.RecoverPW(OnRequestPwd, emailInput.text));

        }
    }

    /// <summary>
    /// Shows any returned text and removes the progress indicator; on success replaces the text
    /// with the RecoverPasswordSucceed key and returns to the login window after 2 seconds, while
    /// failure leaves the forgot window open for another try.
    /// </summary>
    public void OnRequestPwd(SDNet.ReturnCode code, string result, byte [] bytes)
    {
        if(forgetPwdStatusLabel != null && result != null) {
            forgetPwdStatusLabel.TextKey = result;
        }

        ShowProgressWindow(false, true);

        if(code == SDNet.ReturnCode.SUCCESS)
        {
            closeRecoverPW = true;
            forgetPwdStatusLabel.TextKey = "RecoverPasswordSucceed";

            // Invoke resolves the method by name, so ShowLoginWindowProfile must keep that name.
            Invoke("ShowLoginWindowProfile", 2f);
        }
    }

    // Change password

    public void ChangePwd()
    {
        ShowChangePwdWindow();
    }
    
    /// <summary>
    /// Needs both password fields; sends the string from GetProfileLoginStatus for the viewed slot,
    /// the same text ShowViewProfile puts in the login label, with the old and new passwords.
    /// </summary>
    public void DoChangePwd()
    {
        if(oldPwdInput == null || newPwdInput == null) {
            return;
        }

        ShowProgressWindow(true, true);

        StartCoroutine(SDNet.Instance.ChangePW(OnChangePwd, PRMGR.Instance.GetProfileLoginStatus(viewProfileIndex),
                                               oldPwdInput.text, newPwdInput.text));
    }

    /// <summary>
    /// Shows any returned text and removes the progress indicator; success returns to the profile
    /// view, failure keeps the change window open with the message.
    /// </summary>
    public void OnChangePwd(SDNet.ReturnCode code, string result, byte [] bytes)
    {
        if(changePwdStatusLabel != null && result != null) {
            changePwdStatusLabel.TextKey = result;
        }

        ShowProgressWindow(false, true);

        if(code == SDNet.ReturnCode.SUCCESS)
        {
            ShowViewProfile();
        }
    }


    // progress window

    public void ShowProgressWindow(bool show, bool fade = true)
    {
        // Without a prefab, the progressWindow panel is animated instead and nothing is
        // instantiated.
        if(loadingPrefab == null) {
        ShowPanel(progressWindow, ref progressWindowShown, show, fade);
            return;
        }

        if(show)
        {
            // At most one indicator instance exists; repeated shows reuse it.
            if(loadingObj == null)
            {
                loadingObj = (GameObject) Instantiate(loadingPrefab);
            }
        }
        else
        {
            // Once destruction completes, Unity's overloaded null check treats the object as null,
            // so a later show creates a new instance.
            if(loadingObj != null)
            {
                Destroy(loadingObj);
            }
        }

    }

    /// <summary>
    /// Confirm button handler; forwards true to the stored callback and does nothing if no window
    /// has set one.
    /// </summary>
    public void Confirm()
    {
        if(confirmCallback != null) {
            confirmCallback(true);
        }
    }

    /// <summary>
    /// Cancel button handler; forwards false to the same stored callback.
    /// </summary>
    public void Cancel()
    {
        if(confirmCallback != null) {
            confirmCallback(false);
        }
    }

    #endregion

    #region panels

    /// <summary>
    /// Moves a panel between shown and hidden by playing its Animation's default clip, whose start
    /// is the shown pose and end the hidden pose: forward hides, backward shows. A null panel is
    /// skipped and its flag left untouched.
    /// </summary>
    void ShowPanel(Transform panel, 
                   ref bool state, 
                   bool visible,
                   bool fade = true)
    {
        if(panel != null)
        {
            if(fade)
            {
                // With fade, an unchanged state plays nothing, so repeated Show calls do not
                // restart animations.
                if(visible != state) {
                    state = visible;

                    if(state) {
                        // The object is made active before the reverse playback starts.
                        panel.gameObject.SetActive(false);
                        panel.gameObject.SetActive(true);

                        // Plays backward from the end: with a 0.5 s clip, time starts at 0.5 and
                        // runs to 0 over half a second.
                        AnimationClip clip = panel.animation.clip;
                        panel.animation[clip.name].speed = -1;
                        panel.animation[clip.name].time = panel.animation[clip.name].length;
                        panel.animation.Play(clip.name);

                    } else {

                        // Plays forward from 0 to the clip's end, the hidden pose.
                        AnimationClip clip = panel.animation.clip;
                        panel.animation[clip.name].speed = 1;
                        panel.animation[clip.name].time = 0;
                        panel.animation.Play(clip.name);
                    }
                }
            }
            else
            {
                // Without fade, the flag is set even when unchanged and the clip is placed
                // straight at its target end.
                state = visible;

                if(state) {
                    // Speed -1 from time 0 leaves the clip at its start, the shown pose, with
                    // nothing left to play.
                    AnimationClip clip = panel.animation.clip;
                    panel.animation[clip.name].speed = -1;
                    panel.animation[clip.name].time = 0;
                    panel.animation.Play(clip.name);

                } else {
                    // Speed 1 from the full length leaves the clip at its end, the hidden pose.
                    AnimationClip clip = panel.animation.clip;
                    panel.animation[clip.name].speed = 1;
                    panel.animation[clip.name].time = panel.animation[clip.name].length;
                    panel.animation.Play(clip.name);
                }
            }
        }
    }


    #endregion
}
