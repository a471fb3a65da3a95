/*
 * Code-behind for a web form that enters, shows and returns from mutual fund transfer-in requests.
 * Each request lists up to five existing folios of one AMC, each with its units and an optional
 * online folio to merge into. On first load, Page_Load fills the AMC list and reads the query
 * string: Mode plus FormNo loads a saved request through SetDetails(DataSet), AMCCode preloads
 * that AMC in mode V, and anything else leaves the page waiting for input. DisableFields then
 * locks controls according to hdMode. The Go button binds schemes, broker details and online
 * folios for the chosen AMC, and Submit gathers the filled rows into a DataTable, checks each
 * folio box, saves the request and queues one message per placed row. The five rows are parallel
 * controls numbered 1 to 5, and the hidden field hdMode carries the page mode across postbacks for
 * DisableFields and the Back button.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;
using System.IO;
using FT;
using FT.MutualFundBL;
using FT.GenericBL;
using FT.UserBL;
public partial class MF_frmTransferInOrder : FT.BasePage
{
    /// <summary>
    /// Query-string values read once during the first load; nothing else in this page reads this
    /// field.
    /// </summary>
    private NameValueCollection nvcCollection;
    /// <summary>
    /// Gathers the validation messages written by ValidateExistingFolioNo during one Submit click,
    /// as HTML list items. btnSubmit_Click copies the whole text into lblErrorMsg when any folio
    /// fails. A new page instance is built for each request, so the text starts empty on every
    /// click.
    /// </summary>
    System.Text.StringBuilder sbValidateExistingFolio = new System.Text.StringBuilder();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // All setup runs only on the first GET. Later postbacks rely on view state to keep the
            // bound lists, labels and hdMode.
            if (!IsPostBack)
            {
                //to make an checkbox of a radiobuttonlist as checked when row is clicked
                radMergewithOnline1.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline1.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline2.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline2.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline3.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline3.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline4.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline4.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline5.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnline5.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");

                // The label text is looked up by message code and is not hard-coded.
                lblConfigMessage.Text = MsgManager.GetMsgCodeValue("MF218");
                // Must run before either SetDetails overload, because both set
                // ddlAMC.SelectedValue, which needs the AMC codes to be present in the list
                // already.
                BindAMCList();
                // Optional HTML text for the message panel is read from a file beside the site. If
                // the file is absent, the panel keeps its markup content.
                string strURL = Server.MapPath("../Files/MF/TIOrderRequestMessage.htm");
                if (File.Exists(strURL))
                {
                    StreamReader myStreamReader = File.OpenText(strURL);
                    dvTextMessage.InnerHtml = myStreamReader.ReadToEnd();
                    myStreamReader.Close();
                }
                // Without a query collection, the page opens empty and the client script below
                // sets up the merge controls.
                nvcCollection = RequestManager.GetNameValueCollection();
                if (nvcCollection != null)
                {
                    // Both Mode and FormNo are needed to open a saved request. The mode is stored
                    // in hdMode so that DisableFields and btnBack_Click can use it on this load
                    // and on later postbacks.
                    if (nvcCollection["Mode"] != null && nvcCollection["FormNo"] != null)
                    {
                        hdMode.Value = nvcCollection["Mode"];
                        string strFormNo = nvcCollection["FormNo"];
                        // The returned DataSet is read by SetDetails as a header table (Tables[1])
                        // and a detail table (Tables[0]).
                        GenericResponse objGenericResponse = MFManager.GetTransferInDetails(SessionManager.GetLoggedinUser.UserInfo.MFConString,strFormNo);
                        if (objGenericResponse.ResponseStatus)
                        {
                            DataSet dsTransferInDetail = objGenericResponse.ResponseDataset;
                            SetDetails(dsTransferInDetail);
                        }
                        else
                        {
                            // On failure, the first message is shown as text and is not looked up
                            // as a message code. Print is turned off because there is no order to
                            // print.
                            lblErrorMsg.Text = objGenericResponse.Messages[0].ToString();
                            btnPrint.Enabled = false;
                        }
                    }
                    else if (!string.IsNullOrEmpty(nvcCollection["AMCCode"]))
                    {
                        // An AMC code without a Mode opens the page in mode V, where only the
                        // first scheme row is locked by DisableFields and Back leads to
                        // frmMarketWatch.
                        hdMode.Value = "V";
                        SetDetails(nvcCollection["AMCCode"]);
                        // The scheme is preselected only when the code exists in the list that
                        // SetDetails just bound. Otherwise the row keeps the "-Select-"
                        // placeholder.
                        if (!string.IsNullOrEmpty(nvcCollection["SchemeCode"]) && ddlScheme1.Items.FindByValue(nvcCollection["SchemeCode"]) != null)
                        {
                            ddlScheme1.SelectedValue = nvcCollection["SchemeCode"];
                        }
                    }
                    else
                        ddlAMC.Focus();
                }
                else
                {
                    ddlAMC.Focus();
                    // Runs onMergeFolio in the browser once at start, but only on this branch,
                    // where no query collection came in.
                    this.ClientScript.RegisterClientScriptBlock(typeof(Page), "", "<script language = javascript>onMergeFolio();</script>");
                }
                // Runs after hdMode has been set from the query, so the mode chosen above decides
                // which controls stay editable.
                DisableFields();
                // For admin users, the letter text around the order is replaced with first-person
                // customer wording.
                if (GenericConfigManager.IsAdminUser)
                {
                    FTWebLiteral2.Text = "Re: Transfer In request for MF folios of ";
                    FTWebLiteral3.Text = "I am a customer having the Client Id. ";
                    FTWebLiteral4.Text = "I would like to transfer my existing offline folios of ";
                    FTWebLiteral5.Text = "into my online folio as per the following details.";
                }
                // Inactive users can still view the page, but they cannot submit or print.
                if (IsInactiveUser)
                {
                    btnSubmit.Enabled = false;
                    btnPrint.Enabled = false;
                }
                // Filled through the ref argument when the check fails, and then used as the
                // message code to display.
                string strMFExchangeMapId = "";
                // Checked on every first load in every mode. When the check fails, Submit, Go and
                // Print are all turned off, which overrides the states set above.
                if (!MFManager.IsExchangeAllowed("1",SessionManager.GetLoggedinUser.UserMFExchangeId,ref strMFExchangeMapId ))
                {
                    lblErrorMsg.Text = MsgManager.GetMsgCodeValue(strMFExchangeMapId);
                    btnSubmit.Enabled = false;
                    btnGo.Enabled = false;
                    btnPrint.Enabled = false;
                }
            }
        }
        catch (Exception Ex)
        {
            // Exceptions during setup are only logged, so the page still renders with whatever was
            // filled before the failure.
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }
    /// <summary>
    /// Function to Bind the AMC name dropdown
    /// </summary>
    private void BindAMCList()
    {
         // Binds the AMCs that allow transfer-in, showing sAMCName and posting sAMCCode. If the
         // call fails, the list stays as the markup left it and no message is shown.
         try
         {
             GenericResponse objGenericResponse = AMC.GetTransferInAMCList(SessionManager.GetLoggedinUser.UserInfo.MFConString);
             if (objGenericResponse.ResponseStatus)
             {
                 ddlAMC.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                 ddlAMC.DataTextField = "sAMCName";
                 ddlAMC.DataValueField = "sAMCCode";
                 ddlAMC.DataBind();
             }
         }
         catch (Exception Ex)
         {
             ErrorLog.WriteLog("frmTransferInOrder.aspx", "BindAMCList", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
         }
    }
    /// <summary>
    /// Function to Bind the list of online folio number
    /// </summary>
    private void BindOnlineFolio()
    {
        try
        {
            // Fetches the online folios of the logged-in user and group for the AMC currently
            // selected in ddlAMC, so the AMC must be chosen before this runs.
            GenericResponse objGenericResponse = AMC.GetOnlineFolioList
                (SessionManager.GetLoggedinUser.UserId,SessionManager.GetLoggedinUser.GroupId,
                ddlAMC.SelectedValue,SessionManager.GetLoggedinUser.UserInfo.MFConString);
            if (objGenericResponse.ResponseStatus)
            {
                // When folios exist, each of the five online-folio lists is bound to the same
                // table, showing and posting sClientAccountNo. Each list starts disabled while its
                // merge radio list is enabled, so a folio can be picked only after merge is
                // chosen, for example through Check.
                if (objGenericResponse.ResponseDataset.Tables[0].Rows.Count > 0)
                {
                    for (int i = 1; i < 6; i++)
                    {
                        string strOnlineFolioControl = "ddlOnlineFolio" + i.ToString();
                        DropDownList ddlOnlineFolioControl = (DropDownList)this.Page.FindControl(strOnlineFolioControl);
                        ddlOnlineFolioControl.Items.Clear();
                        ddlOnlineFolioControl.Enabled = false;
                        string strMergeOnlineControl = "radMergewithOnline" + i.ToString();
                        RadioButtonList radMergewithOnlineControl = (RadioButtonList)this.Page.FindControl(strMergeOnlineControl);
                        radMergewithOnlineControl.Enabled = true;
                        ddlOnlineFolioControl.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                        ddlOnlineFolioControl.DataTextField = "sClientAccountNo";
                        ddlOnlineFolioControl.DataValueField = "sClientAccountNo";
                        ddlOnlineFolioControl.DataBind();
                    }
                }
                else
                {
                    // With no folios, each list is emptied and both the list and its merge choice
                    // are disabled, so no row can ask for a merge.
                    for (int i = 1; i < 6; i++)
                    {
                        string strOnlineFolioControl = "ddlOnlineFolio" + i.ToString();
                        DropDownList ddlOnlineFolioControl = (DropDownList)this.Page.FindControl(strOnlineFolioControl);
                        ddlOnlineFolioControl.Items.Clear();
                        ddlOnlineFolioControl.Enabled = false;
                        string strMergeOnlineControl = "radMergewithOnline" + i.ToString();
                        RadioButtonList radMergewithOnlineControl = (RadioButtonList)this.Page.FindControl(strMergeOnlineControl);
                        radMergewithOnlineControl.Enabled = false;

                    }
                }
            }
            else
            {
                // A failed call is handled like an empty result: all five rows lose their
                // online-folio choices.
                for (int i = 1; i < 6; i++)
                {
                    string strOnlineFolioControl = "ddlOnlineFolio" + i.ToString();
                    DropDownList ddlOnlineFolioControl = (DropDownList)this.Page.FindControl(strOnlineFolioControl);
                    ddlOnlineFolioControl.Items.Clear();
                    ddlOnlineFolioControl.Enabled = false;
                    string strMergeOnlineControl = "radMergewithOnline" + i.ToString();
                    RadioButtonList radMergewithOnlineControl = (RadioButtonList)this.Page.FindControl(strMergeOnlineControl);
                    radMergewithOnlineControl.Enabled = false;
                }
            }
            // ListItem attributes are not kept in view state, so the onMergeFolio click handlers
            // added in Page_Load are gone after a postback. They are added again here each time
            // the lists are rebound.
            for (int i = 1; i < 6; i++)
            {
                string strMergeOnlineControl = "radMergewithOnline" + i.ToString();
                RadioButtonList radMergewithOnlineControl = (RadioButtonList)this.Page.FindControl(strMergeOnlineControl);
                radMergewithOnlineControl.Items[0].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
                radMergewithOnlineControl.Items[1].Attributes.Add("OnClick", "javascript:return onMergeFolio();");
            }


        }
        catch (Exception Ex)
        {
            // A control lookup that returns null throws here and is only logged; any rows already
            // handled keep their new state.
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "BindOnlineFolio", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }

    }
    protected void btnGo_Click(object sender, EventArgs e)
    {
        try
        {
            // Resets the five rows before binding a new AMC, and hides the confirmation panel left
            // by an earlier submit.
            Clear();
            divConfirmPrint.Style.Add("display", "none");
            // A "--" value counts as no AMC chosen, and nothing else happens.
            if (ddlAMC.SelectedValue != "--")//when selection not provided or -select-
            {
                // BindSchemeList returns false for a failed call or an empty scheme list, and then
                // the order panels stay hidden.
                if (BindSchemeList(ddlAMC.SelectedValue))//if the list is available in the combo box
                {
                    lblAMCName1.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
                    lblAMCName2.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
                    lblClientId.Text = SessionManager.GetLoggedinUser.UserId;
                    Member objMember = new Member(SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString);
                    GenericResponse objGenericResponse = null;
                    // Which member record is read depends on the config switch: the user's group
                    // id when it is "ON", and an empty id otherwise.
                    if (ConfigManager.XPLAZA_ACTIVE_STATUS == "ON")
                    {
                        objGenericResponse = objMember.GetMember(SessionManager.GetLoggedinUser.GroupId);
                    }
                    else
                    {
                        objGenericResponse = objMember.GetMember(String.Empty);
                    }
                    if (objGenericResponse.ResponseStatus)
                    {
                        // The broker's three address lines are joined with HTML line breaks for
                        // display in the label.
                        lblBroker.Text = objMember.MemberName;
                        lblBrokerAddress.Text = objMember.Address1 + "<br />" + objMember.Address2 + "<br />" + objMember.Address3;
                        dvOrderDetails.Style.Add("display", "block");
                        dvOrderButtons.Style.Add("display", "block");

                        ddlScheme1.Focus();
                        // The online folios are bound last, after the panels are shown, so the
                        // merge controls match the AMC just chosen.
                        BindOnlineFolio(); 
                    }
                    else
                    {
                        // Without member details, the order panels are hidden and the scheme lists
                        // bound above are not shown.
                        lblErrorMsg.Text = MsgManager.GetMsgCodeValue("MF174");
                        dvOrderDetails.Style.Add("display", "none");
                        dvOrderButtons.Style.Add("display", "none");
                    }
                }
                else
                {
                    dvOrderDetails.Style.Add("display", "none");
                    dvOrderButtons.Style.Add("display", "none");
                }
            }
        }
        catch (Exception Ex)
        {
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "btnGo_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }

    /// <summary>
    /// Function to bind the scheme list by passing value from the amc drop down
    /// </summary>
    /// <param name="strAMCCode"></param>
    /// <returns></returns>
    private bool BindSchemeList(string strAMCCode)
    {
        // Returns true only when schemes were found and bound. A failed call returns false
        // silently, and an empty list returns false with a message.
        try
        {
            GenericResponse objGenericResponse = SchemeMaster.GetTransferInSchemeList(SessionManager.GetLoggedinUser.UserInfo.MFConString,strAMCCode);
            if (objGenericResponse.ResponseStatus)
            {
                if (objGenericResponse.ResponseDataset.Tables[0].Rows.Count > 0)
                {

                    // All five lists are cleared first, so binding for a new AMC does not leave
                    // schemes from the previous one.
                    ddlScheme1.Items.Clear();
                    ddlScheme2.Items.Clear();
                    ddlScheme3.Items.Clear();
                    ddlScheme4.Items.Clear();
                    ddlScheme5.Items.Clear();
                    // Each list shows sSchemeName and posts nSchemeCode from the same table.
                    ddlScheme1.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                    ddlScheme1.DataTextField = "sSchemeName";
                    ddlScheme1.DataValueField = "nSchemeCode";
                    ddlScheme1.DataBind();
                    // A "-Select-" item with value "--" is placed at index 0 of each list.
                    // btnSubmit_Click skips rows still on "--", and btnClear_Click resets to this
                    // index.
                    ListItem objItem = new ListItem();
                    objItem.Text = "-Select-";
                    objItem.Value = "--";
                    ddlScheme1.Items.Insert(0, objItem);

                    ddlScheme2.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                    ddlScheme2.DataTextField = "sSchemeName";
                    ddlScheme2.DataValueField = "nSchemeCode";
                    ddlScheme2.DataBind();
                    objItem = new ListItem();
                    objItem.Text = "-Select-";
                    objItem.Value = "--";
                    ddlScheme2.Items.Insert(0, objItem);

                    ddlScheme3.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                    ddlScheme3.DataTextField = "sSchemeName";
                    ddlScheme3.DataValueField = "nSchemeCode";
                    ddlScheme3.DataBind();
                    objItem = new ListItem();
                    objItem.Text = "-Select-";
                    objItem.Value = "--";
                    ddlScheme3.Items.Insert(0, objItem);

                    ddlScheme4.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                    ddlScheme4.DataTextField = "sSchemeName";
                    ddlScheme4.DataValueField = "nSchemeCode";
                    ddlScheme4.DataBind();
                    objItem = new ListItem();
                    objItem.Text = "-Select-";
                    objItem.Value = "--";
                    ddlScheme4.Items.Insert(0, objItem);

                    ddlScheme5.DataSource = objGenericResponse.ResponseDataset.Tables[0];
                    ddlScheme5.DataTextField = "sSchemeName";
                    ddlScheme5.DataValueField = "nSchemeCode";
                    ddlScheme5.DataBind();
                    objItem = new ListItem();
                    objItem.Text = "-Select-";
                    objItem.Value = "--";
                    ddlScheme5.Items.Insert(0, objItem);
                    return true;

                }
                else
                {
                    lblErrorMsg.Text = MsgManager.GetMsgCodeValue("MF175");
                }
            }
        }
        catch (Exception Ex)
        {
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "BindSchemeList", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
        // Reached on an empty list, a failed call or an exception.
        return false;
    }
    /// <summary>
    /// Button click to process the transfer in request by passing the transfer in data set
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // Clears any message left over from an earlier click before the new checks write their
            // own.
            lblErrorMsg.Text = string.Empty;
            bool blnSuccess = true;
            // Every column is a string, so units go to the save call as typed, after trimming.
            // Each row carries the scheme code, the existing folio, the units, the merge choice
            // and the online folio.
            DataTable dtTIClientDetails = new DataTable();
            dtTIClientDetails.Columns.Add("Code", typeof(String));
            dtTIClientDetails.Columns.Add("FolioNo", typeof(String));
            dtTIClientDetails.Columns.Add("Units", typeof(String));
            dtTIClientDetails.Columns.Add("MergeOnline", typeof(String));
            dtTIClientDetails.Columns.Add("OnlineFolioNo", typeof(String));
            // The same row variable is reused for each slot. A row is added only when that slot's
            // scheme is not the "--" placeholder, so filling slots 1 and 3 gives two rows in that
            // order.
            DataRow dr = null;
            
            if (ddlScheme1.SelectedValue != "--")
            {
                dr = dtTIClientDetails.NewRow();
                dr["Code"] = ddlScheme1.SelectedValue;
                // Apostrophes in the folio are replaced and the text is uppercased before it is
                // stored, so " ab'12 " is trimmed and then changed by ReplaceApostrophe before
                // uppercasing.
                dr["FolioNo"] = MFCommonMethods.ReplaceApostrophe(txtExistingFolio1.Text.Trim()).ToUpper();
                dr["Units"] = txtExistingUnits1.Text.Trim();
                // If reading either selection throws, both the merge value and the online folio
                // become "-1" for this row.
                try
                {
                    dr["MergeOnline"] = radMergewithOnline1.SelectedValue;
                    dr["OnlineFolioNo"] = ddlOnlineFolio1.SelectedValue;
                }
                catch (Exception)
                {
                    dr["MergeOnline"] = "-1";
                    dr["OnlineFolioNo"] = "-1";
                }
                dtTIClientDetails.Rows.Add(dr);
               
            }
            if (ddlScheme2.SelectedValue != "--")
            {
                dr = dtTIClientDetails.NewRow();
                dr["Code"] = ddlScheme2.SelectedValue;
                dr["FolioNo"] = MFCommonMethods.ReplaceApostrophe(txtExistingFolio2.Text.Trim()).ToUpper();
                dr["Units"] = txtExistingUnits2.Text.Trim();
                try
                {
                    dr["MergeOnline"] = radMergewithOnline2.SelectedValue;
                    dr["OnlineFolioNo"] = ddlOnlineFolio2.SelectedValue;
                }
                catch (Exception)
                {
                    dr["MergeOnline"] = "-1";
                    dr["OnlineFolioNo"] = "-1";
                }
                dtTIClientDetails.Rows.Add(dr);
               
            }
            if (ddlScheme3.SelectedValue != "--")
            {
                dr = dtTIClientDetails.NewRow();
                dr["Code"] = ddlScheme3.SelectedValue;
                dr["FolioNo"] = MFCommonMethods.ReplaceApostrophe(txtExistingFolio3.Text.Trim()).ToUpper();
                dr["Units"] = txtExistingUnits3.Text.Trim();
                try
                {
                    dr["MergeOnline"] = radMergewithOnline3.SelectedValue;
                    dr["OnlineFolioNo"] = ddlOnlineFolio3.SelectedValue;
                }
                catch (Exception)
                {
                    dr["MergeOnline"] = "-1";
                    dr["OnlineFolioNo"] = "-1";
                }
                dtTIClientDetails.Rows.Add(dr);
                
            }
            if (ddlScheme4.SelectedValue != "--")
            {
                dr = dtTIClientDetails.NewRow();
                dr["Code"] = ddlScheme4.SelectedValue;
                dr["FolioNo"] = MFCommonMethods.ReplaceApostrophe(txtExistingFolio4.Text.Trim()).ToUpper();
                dr["Units"] = txtExistingUnits4.Text.Trim();
                try
                {
                    dr["MergeOnline"] = radMergewithOnline4.SelectedValue;
                    dr["OnlineFolioNo"] = ddlOnlineFolio4.SelectedValue;
                }
                catch (Exception)
                {
                    dr["MergeOnline"] = "-1";
                    dr["OnlineFolioNo"] = "-1";
                }
                dtTIClientDetails.Rows.Add(dr);
                
            }
            if (ddlScheme5.SelectedValue != "--")
            {
                dr = dtTIClientDetails.NewRow();
                dr["Code"] = ddlScheme5.SelectedValue;
                dr["FolioNo"] = MFCommonMethods.ReplaceApostrophe(txtExistingFolio5.Text.Trim()).ToUpper();
                dr["Units"] = txtExistingUnits5.Text.Trim();
                try
                {
                    dr["MergeOnline"] = radMergewithOnline5.SelectedValue;
                    dr["OnlineFolioNo"] = ddlOnlineFolio5.SelectedValue;
                }
                catch (Exception)
                {
                    dr["MergeOnline"] = "-1";
                    dr["OnlineFolioNo"] = "-1";
                }
                dtTIClientDetails.Rows.Add(dr);
                
            }
            // All five folio boxes are checked, whether or not their scheme is chosen, and every
            // check runs even after one fails, so all messages gather in sbValidateExistingFolio.
            // The checks get the trimmed text as typed, not the uppercased value stored in the
            // row.
            if (!ValidateExistingFolioNo(SessionManager.GetLoggedinUser.UserId,SessionManager.GetLoggedinUser.GroupId,ddlAMC.SelectedValue,txtExistingFolio1.Text.Trim()))
            {
                blnSuccess = false;
            }
            if (!ValidateExistingFolioNo(SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, ddlAMC.SelectedValue, txtExistingFolio2.Text.Trim()))
            {
                blnSuccess = false;
            }
            if (!ValidateExistingFolioNo(SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, ddlAMC.SelectedValue, txtExistingFolio3.Text.Trim()))
            {
                blnSuccess = false;
            }
            if (!ValidateExistingFolioNo(SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, ddlAMC.SelectedValue, txtExistingFolio4.Text.Trim()))
            {
                blnSuccess = false;
            }
            if (!ValidateExistingFolioNo(SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, ddlAMC.SelectedValue, txtExistingFolio5.Text.Trim()))
            {
                blnSuccess = false;
            }
            // The save runs only if every folio check passed. If no scheme was chosen, the table
            // sent has zero rows.
            if (blnSuccess)
            {
                GenericResponse objGenericResponse = MFManager.SaveTransferInRequest(SessionManager.GetLoggedinUser.UserInfo.MFConString,SessionManager.GetLoggedinUser.UserUniqueId, dtTIClientDetails);
                if (objGenericResponse.ResponseStatus)
                {
                    // On success, the first message holds the new form number. It is shown for the
                    // confirmation and is later used by lnkPrintOrder_Click to reopen the order.
                    lblFormNo.Text = objGenericResponse.Messages[0];
                    // The form is reset to its first AMC entry and hidden, and only the
                    // confirmation panel stays visible.
                    ddlAMC.SelectedIndex = 0;
                    dvOrderDetails.Style.Add("display", "none");
                    dvOrderButtons.Style.Add("display", "none");
                    divConfirmPrint.Style.Add("display", "block");

                    //Queue message to AMC to intimate TI Order is placed
                    GenericResponse objGenericResponsePlacedTI = MFManager.FetchPlacedTI(SessionManager.GetLoggedinUser.UserInfo.MFConString,Convert.ToInt32(objGenericResponse.Messages[0]));
                    // One queue message is built for each placed row, but only while the config
                    // switch is "ON"; the switch is checked inside the loop.
                    for (int cntr = 0; cntr < objGenericResponsePlacedTI.ResponseDataset.Tables[0].Rows.Count; cntr++)
                    {
                        string strPendingTransferInqueueMsg = "";
                        MsgFormats objPendingTransferInMsg = new MsgFormats();
                        // Several message fields are sent blank, and the guardian PAN field is
                        // sent as "0". Only the client, the broker, the modified time, the
                        // existing folio and the AMC name come from real data.
                        string strFirstName = ""; string strDate = ""; string strGuardianPAN = "0";
                        string strServerTime = (objGenericResponsePlacedTI.ResponseDataset.Tables[0].Rows[cntr]["dtModifiedTime"].ToString());
                        string strReferenceNumber = "";
                        string strFromFolio = (objGenericResponsePlacedTI.ResponseDataset.Tables[0].Rows[cntr]["sExistingFolioNo"].ToString());
                        string strAMC = (objGenericResponsePlacedTI.ResponseDataset.Tables[0].Rows[cntr]["sAMCName"].ToString());
                        string strClientId = SessionManager.GetLoggedinUser.UserId.Trim();
                        string strBrokerCode = SessionManager.GetLoggedinUser.GroupId.Trim();
                        if (MFConfigManager.MF_TI_ORDER_PLACED == "ON")
                        {
                            // The first argument is a message-type code passed as is. The message
                            // is written to the inbound queue path from config under the label
                            // MFTRANSFERIN.
                            strPendingTransferInqueueMsg = objPendingTransferInMsg.PlacedMsgFormat("46", strClientId, strBrokerCode, strFirstName, strDate, strGuardianPAN, strServerTime, strReferenceNumber, strFromFolio, strAMC, "");
                            MFCommonMethods.WriteRequestToQueue(strPendingTransferInqueueMsg, MFConfigManager.MF_EBUZZ_MSMQ_INBOUND_PATH, "MFTRANSFERIN");

                        }
                    }
                }
                else
                {
                    // On a failed save, the first message is treated as a message code and looked
                    // up. Page_Load's load failure instead shows the message text directly.
                    lblErrorMsg.Text = MsgManager.GetMsgCodeValue(objGenericResponse.Messages[0]);
                }
            }
            else
            {
                // Shows the gathered validation list items from sbValidateExistingFolio.
                lblErrorMsg.Text = sbValidateExistingFolio.ToString();
            }

        }
        catch (Exception Ex)
        {
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
            // Any exception is logged and replaced by one generic message, so the user sees no
            // details.
            lblErrorMsg.Text = MsgManager.GetMsgCodeValue("MF126");
        }
    }
    /// <summary>
    /// Validation for checking the existing folio for the login user id and group id
    /// </summary>
    /// <param name="strUserId"></param>
    /// <param name="strGroupId"></param>
    /// <param name="strAMCCode"></param>
    /// <param name="strFolioNo"></param>
    /// <returns></returns>
    private bool ValidateExistingFolioNo(string strUserId,string strGroupId,string strAMCCode,string strFolioNo)
    {
        // A folio passes unless the lookup returns -4, -1 or -3. Each of these appends its own
        // message code, as an HTML list item, to the shared builder. Any other status, such as 0
        // or a positive value, returns true and adds nothing. For example, if slot 2 gives -1 and
        // slot 4 gives -3, two items are appended and Submit stops.
        bool blnValidate=true;
        int nStatus = FolioDetails.ValidateFolioDetails(strUserId, strGroupId, strAMCCode, strFolioNo,SessionManager.GetLoggedinUser.UserInfo.MFConString);
        if (nStatus == -4)
        {
            sbValidateExistingFolio.Append( "<br/><li>"  +MsgManager.GetMsgCodeValue("MF182"));
            blnValidate = false;
        }
        else if (nStatus == -1)
        {
            sbValidateExistingFolio.Append("<br/><li>"  +MsgManager.GetMsgCodeValue("MF183"));
            blnValidate = false;
        }
        else if (nStatus == -3)
        {
            sbValidateExistingFolio.Append("<br/><li>"  +MsgManager.GetMsgCodeValue("MF184"));
            blnValidate = false;
        }
        return blnValidate;
    }
    /// <summary>
    /// Function to enable the first online folio drop down when merging with the online folio is selected
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Check(object sender, EventArgs e)
    {
        // Only the first row is handled here: its online-folio list is enabled when the merge
        // choice posts "1" and disabled for any other value.
        if (radMergewithOnline1.SelectedValue == "1")
        {
            ddlOnlineFolio1.Enabled = true;
            return;
        }
        ddlOnlineFolio1.Enabled = false;
    }
    /// <summary>
    /// Function to clear the form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Index 0 is the "-Select-" placeholder inserted by BindSchemeList, so this depends on the
        // lists having been bound by Go or SetDetails.
        ddlScheme1.SelectedIndex = 0;
        ddlScheme2.SelectedIndex = 0;
        ddlScheme3.SelectedIndex = 0;
        ddlScheme4.SelectedIndex = 0;
        ddlScheme5.SelectedIndex = 0;
        Clear();
    }
    /// <summary>
    /// Function to open the existing transfer in order
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkPrintOrder_Click(object sender, EventArgs e)
    {
        // Reopens this page for the saved form in mode VTIOE, which loads it read-only through
        // SetDetails. Passing false lets the current response finish instead of ending it at once.
        Response.Redirect("../MF/frmTransferInOrder.aspx?Mode=VTIOE&FormNo=" + lblFormNo.Text, false);
    }
    /// <summary>
    /// Function to go back to a particular page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // The return page depends on the mode stored on first load. A mode not listed here, such
        // as an empty one, leaves the user on this page.
        if (hdMode.Value == "VTIB")
        {
            Server.Transfer("../MF/frmTransferInBook.aspx");
        }
        else if (hdMode.Value == "VTIP")
        {
            Server.Transfer("../Admin/MF/frmPendingTranferIn.aspx");
        }
        else if (hdMode.Value == "VTIOE")
        {
            Server.Transfer("../MF/frmTransferInOrder.aspx",false);
        }
        else if (hdMode.Value == "V")
        {
            Server.Transfer("../MF/frmMarketWatch.aspx", false);
        }
    }
    /// <summary>
    /// Function to clear the text boxes and move the focus to the first scheme
    /// </summary>
    private void Clear()
    {
        // Empties the folio and units boxes and the error message, but keeps the scheme
        // selections; btnClear_Click resets those itself.
        lblErrorMsg.Text = string.Empty;
        txtExistingFolio1.Text = string.Empty;
        txtExistingFolio2.Text = string.Empty;
        txtExistingFolio3.Text = string.Empty;
        txtExistingFolio4.Text = string.Empty;
        txtExistingFolio5.Text = string.Empty;

        txtExistingUnits1.Text = string.Empty;
        txtExistingUnits2.Text = string.Empty;
        txtExistingUnits3.Text = string.Empty;
        txtExistingUnits4.Text = string.Empty;
        txtExistingUnits5.Text = string.Empty;

        // Index 1 is the second radio item, which SetDetails uses for any merge value other than
        // "Yes".
        radMergewithOnline1.SelectedIndex = 1;
        radMergewithOnline2.SelectedIndex = 1;
        radMergewithOnline3.SelectedIndex = 1;
        radMergewithOnline4.SelectedIndex = 1;
        radMergewithOnline5.SelectedIndex = 1;


        // The first online folio is reselected, and all five lists are disabled until a merge is
        // chosen again.
        ddlOnlineFolio1.SelectedIndex = 0;
        ddlOnlineFolio2.SelectedIndex = 0;
        ddlOnlineFolio3.SelectedIndex = 0;
        ddlOnlineFolio4.SelectedIndex = 0;
        ddlOnlineFolio5.SelectedIndex = 0;

        ddlOnlineFolio1.Enabled = false;
        ddlOnlineFolio2.Enabled = false;
        ddlOnlineFolio3.Enabled = false;
        ddlOnlineFolio4.Enabled = false;
        ddlOnlineFolio5.Enabled = false;
        ddlScheme1.Focus();
    }
    /// <summary>
    /// Function to Disable the visiblity of the fields based on the page mode(ADD,Edit and View)
    /// </summary>
    private void DisableFields()
    {
        try
        {
            // Mode E hides the order panels, Print and Back, leaving only the AMC and Go controls
            // to start a new entry.
            if (hdMode.Value == "E")
            {
                dvOrderDetails.Style.Add("display", "none");
                dvOrderButtons.Style.Add("display", "none");
                btnPrint.Visible = false;
                btnBack.Visible = false;

            }
            else if (hdMode.Value == "V")
            {
                lblAMC.Visible = false;
                ddlAMC.Visible = false;
                btnGo.Visible = false;
                btnPrint.Visible = false;
                ddlScheme1.Enabled = false;
                
            }
            else
            {
                // Any other mode, including the VTIB, VTIP and VTIOE view modes, turns the page
                // read-only: AMC selection is hidden, every row control is disabled, and Submit
                // and Clear are hidden. Print stays visible except in VTIP.
                lblAMC.Visible = false;
                ddlAMC.Visible = false;
                btnGo.Visible = false;
                ddlScheme1.Enabled = false;
                ddlScheme2.Enabled = false;
                ddlScheme3.Enabled = false;
                ddlScheme4.Enabled = false;
                ddlScheme5.Enabled = false;
                txtExistingFolio1.Enabled = false;
                txtExistingFolio2.Enabled = false;
                txtExistingFolio3.Enabled = false;
                txtExistingFolio4.Enabled = false;
                txtExistingFolio5.Enabled = false;
                txtExistingUnits1.Enabled = false;
                txtExistingUnits2.Enabled = false;
                txtExistingUnits3.Enabled = false;
                txtExistingUnits4.Enabled = false;
                txtExistingUnits5.Enabled = false;
                radMergewithOnline1.Enabled = false;
                radMergewithOnline2.Enabled = false;
                radMergewithOnline3.Enabled = false;
                radMergewithOnline4.Enabled = false;
                radMergewithOnline5.Enabled = false;
                ddlOnlineFolio1.Enabled = false;
                ddlOnlineFolio2.Enabled = false;
                ddlOnlineFolio3.Enabled = false;
                ddlOnlineFolio4.Enabled = false;
                ddlOnlineFolio5.Enabled = false;
                btnSubmit.Visible = false;
                btnClear.Visible = false;
                if (hdMode.Value == "VTIP")
                {
                    btnPrint.Visible = false;
                }

            }
        }
        catch (Exception Ex)
        {
            // Only logged; controls already changed before an exception stay changed.
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "DisableFields", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }
    /// <summary>
    /// Function to set the amc code,the amc name is set and also bind the scheme list
    /// </summary>
    /// <param name="dsTransferInDetail"></param>
    private void SetDetails(DataSet dsTransferInDetail)
    {
        // Table 1, row 0 holds the request header with sAMCCode and sLoginUserId, and table 0
        // holds up to five detail rows. Setting ddlAMC.SelectedValue to a code missing from the
        // list throws, which the catch only logs.
        try
        {
            ddlAMC.SelectedValue = dsTransferInDetail.Tables[1].Rows[0]["sAMCCode"].ToString();
            // Schemes must be bound before the detail rows select their nSchemeCode values below.
            // The boolean result is not checked here.
            BindSchemeList(dsTransferInDetail.Tables[1].Rows[0]["sAMCCode"].ToString());
            lblAMCName1.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
            lblAMCName2.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
            // The client id comes from the saved request, not from the logged-in user, so an order
            // placed by one user shows that user's id when viewed from another page.
            lblClientId.Text = dsTransferInDetail.Tables[1].Rows[0]["sLoginUserId"].ToString();
            Member objMember = new Member(SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString);
            GenericResponse objGenericResponse = null;
            // Broker details are read the same way as in btnGo_Click, using the switch and the
            // logged-in user's group.
            if (ConfigManager.XPLAZA_ACTIVE_STATUS == "ON")
            {
                objGenericResponse = objMember.GetMember(SessionManager.GetLoggedinUser.GroupId);
            }
            else
            {
                objGenericResponse = objMember.GetMember(String.Empty);
            }
            if (objGenericResponse.ResponseStatus)
            {
                lblBroker.Text = objMember.MemberName;
                lblBrokerAddress.Text = objMember.Address1 + "<br />" + objMember.Address2 + "<br />" + objMember.Address3;
            }
            else
            {
                lblErrorMsg.Text = MsgManager.GetMsgCodeValue("MF174");
            }
            // Detail rows fill slots 1 to 5 in table order, and rows past the fifth are not shown.
            // For example, with nCount = 3, slots 1 to 3 are filled and slots 4 and 5 keep their
            // placeholders.
            int nCount = dsTransferInDetail.Tables[0].Rows.Count;
            if (nCount >= 1)
            {
                ddlScheme1.SelectedValue = dsTransferInDetail.Tables[0].Rows[0]["nSchemeCode"].ToString();
                txtExistingFolio1.Text = dsTransferInDetail.Tables[0].Rows[0]["sExistingFolioNo"].ToString();
                txtExistingUnits1.Text = dsTransferInDetail.Tables[0].Rows[0]["nExistingUnits"].ToString();
                // The merge column is compared with the text "Yes". That value selects item 0, and
                // any other value selects item 1.
                if (dsTransferInDetail.Tables[0].Rows[0]["nMergeOnline"].ToString() == "Yes")
                {
                    radMergewithOnline1.Items[0].Selected = true;
                    radMergewithOnline1.Items[1].Selected = false;
                }
                else
                {
                    radMergewithOnline1.Items[0].Selected = false;
                    radMergewithOnline1.Items[1].Selected = true;
                }
                // The online-folio list is replaced by one item holding the saved folio, even if
                // it is empty, so the view shows exactly what was stored and not the user's
                // current folios.
                ListItem objItem1 = new ListItem();
                objItem1.Text = dsTransferInDetail.Tables[0].Rows[0]["sOnlineFolio"].ToString();
                objItem1.Value = dsTransferInDetail.Tables[0].Rows[0]["sOnlineFolio"].ToString();
                ddlOnlineFolio1.Items.Clear();
                ddlOnlineFolio1.Items.Add(objItem1);
                ddlOnlineFolio1.Items[0].Selected = true;
                // Slot 1 disables its list explicitly. The other slots rely on DisableFields,
                // which runs after this method in Page_Load.
                ddlOnlineFolio1.Enabled = false;
            }
            if (nCount >= 2)
            {
                ddlScheme2.SelectedValue = dsTransferInDetail.Tables[0].Rows[1]["nSchemeCode"].ToString();
                txtExistingFolio2.Text = dsTransferInDetail.Tables[0].Rows[1]["sExistingFolioNo"].ToString();
                txtExistingUnits2.Text = dsTransferInDetail.Tables[0].Rows[1]["nExistingUnits"].ToString();
                if (dsTransferInDetail.Tables[0].Rows[1]["nMergeOnline"].ToString() == "Yes")
                {
                    radMergewithOnline2.Items[0].Selected = true;
                    radMergewithOnline2.Items[1].Selected = false;
                }
                else
                {
                    radMergewithOnline2.Items[0].Selected = false;
                    radMergewithOnline2.Items[1].Selected = true;
                }
                ListItem objItem2 = new ListItem();
                objItem2.Text = dsTransferInDetail.Tables[0].Rows[1]["sOnlineFolio"].ToString();
                objItem2.Value = dsTransferInDetail.Tables[0].Rows[1]["sOnlineFolio"].ToString();
                ddlOnlineFolio2.Items.Clear();
                ddlOnlineFolio2.Items.Add(objItem2);
                ddlOnlineFolio2.Items[0].Selected = true;
            }
            if (nCount >= 3)
            {
                ddlScheme3.SelectedValue = dsTransferInDetail.Tables[0].Rows[2]["nSchemeCode"].ToString();
                txtExistingFolio3.Text = dsTransferInDetail.Tables[0].Rows[2]["sExistingFolioNo"].ToString();
                txtExistingUnits3.Text = dsTransferInDetail.Tables[0].Rows[2]["nExistingUnits"].ToString();
                if (dsTransferInDetail.Tables[0].Rows[2]["nMergeOnline"].ToString() == "Yes")
                {
                    radMergewithOnline3.Items[0].Selected = true;
                    radMergewithOnline3.Items[1].Selected = false;
                }
                else
                {
                    radMergewithOnline3.Items[0].Selected = false;
                    radMergewithOnline3.Items[1].Selected = true;
                }
                ListItem objItem3 = new ListItem();
                objItem3.Text = dsTransferInDetail.Tables[0].Rows[2]["sOnlineFolio"].ToString();
                objItem3.Value = dsTransferInDetail.Tables[0].Rows[2]["sOnlineFolio"].ToString();
                ddlOnlineFolio3.Items.Clear();
                ddlOnlineFolio3.Items.Add(objItem3);
                ddlOnlineFolio3.Items[0].Selected = true;
            }
            if (nCount >= 4)
            {
                ddlScheme4.SelectedValue = dsTransferInDetail.Tables[0].Rows[3]["nSchemeCode"].ToString();
                txtExistingFolio4.Text = dsTransferInDetail.Tables[0].Rows[3]["sExistingFolioNo"].ToString();
                txtExistingUnits4.Text = dsTransferInDetail.Tables[0].Rows[3]["nExistingUnits"].ToString();
                if (dsTransferInDetail.Tables[0].Rows[3]["nMergeOnline"].ToString() == "Yes")
                {
                    radMergewithOnline4.Items[0].Selected = true;
                    radMergewithOnline4.Items[1].Selected = false;
                }
                else
                {
                    radMergewithOnline4.Items[0].Selected = false;
                    radMergewithOnline4.Items[1].Selected = true;
                }
                ListItem objItem4 = new ListItem();
                objItem4.Text = dsTransferInDetail.Tables[0].Rows[3]["sOnlineFolio"].ToString();
                objItem4.Value = dsTransferInDetail.Tables[0].Rows[3]["sOnlineFolio"].ToString();
                ddlOnlineFolio4.Items.Clear();
                ddlOnlineFolio4.Items.Add(objItem4);
                ddlOnlineFolio4.Items[0].Selected = true;
            }
            if (nCount >= 5)
            {
                ddlScheme5.SelectedValue = dsTransferInDetail.Tables[0].Rows[4]["nSchemeCode"].ToString();
                txtExistingFolio5.Text = dsTransferInDetail.Tables[0].Rows[4]["sExistingFolioNo"].ToString();
                txtExistingUnits5.Text = dsTransferInDetail.Tables[0].Rows[4]["nExistingUnits"].ToString();
                if (dsTransferInDetail.Tables[0].Rows[4]["nMergeOnline"].ToString() == "Yes")
                {
                    radMergewithOnline5.Items[0].Selected = true;
                    radMergewithOnline5.Items[1].Selected = false;
                }
                else
                {
                    radMergewithOnline5.Items[0].Selected = false;
                    radMergewithOnline5.Items[1].Selected = true;
                }
                ListItem objItem5 = new ListItem();
                objItem5.Text = dsTransferInDetail.Tables[0].Rows[4]["sOnlineFolio"].ToString();
                objItem5.Value = dsTransferInDetail.Tables[0].Rows[4]["sOnlineFolio"].ToString();
                ddlOnlineFolio5.Items.Clear();
                ddlOnlineFolio5.Items.Add(objItem5);
                ddlOnlineFolio5.Items[0].Selected = true;
            }
        }
        catch (Exception Ex)
        {
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "SetDetails", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }
    /// <summary>
    /// Used for the AMCCode query path. It binds the AMC, its schemes and the broker details but
    /// fills no rows and leaves lblClientId as it is. Page_Load then preselects a scheme if one was
    /// given.
    /// </summary>
    private void SetDetails(string strAMCCode)
    {
        try
        {
            ddlAMC.SelectedValue = strAMCCode;
            // The result is not checked. If no schemes are found, the message from BindSchemeList
            // stays, and the scheme lists keep whatever they held.
            BindSchemeList(strAMCCode);
            lblAMCName1.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
            lblAMCName2.Text = ddlAMC.Items[ddlAMC.SelectedIndex].Text;
            Member objMember = new Member(SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString);
            GenericResponse objGenericResponse = null;
            if (ConfigManager.XPLAZA_ACTIVE_STATUS == "ON")
            {
                objGenericResponse = objMember.GetMember(SessionManager.GetLoggedinUser.GroupId);
            }
            else
            {
                objGenericResponse = objMember.GetMember(String.Empty);
            }
            if (objGenericResponse.ResponseStatus)
            {
                lblBroker.Text = objMember.MemberName;
                lblBrokerAddress.Text = objMember.Address1 + "<br />" + objMember.Address2 + "<br />" + objMember.Address3;
            }
            else
            {
                // A missing member record shows the message but leaves the order panels as they
                // are, unlike btnGo_Click.
                lblErrorMsg.Text = MsgManager.GetMsgCodeValue("MF174");
            }
        }
        catch (Exception Ex)
        {
            ErrorLog.WriteLog("frmTransferInOrder.aspx", "SetDetails", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }
}
