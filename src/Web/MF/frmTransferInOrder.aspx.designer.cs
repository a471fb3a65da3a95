//------------------------------------------------------------------------------
// The controls of frmTransferInOrder.aspx, as its markup declares them.
//------------------------------------------------------------------------------
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class MF_frmTransferInOrder
{
    protected HiddenField hdMode;
    protected HtmlGenericControl dvTextMessage, dvOrderDetails, dvOrderButtons, divConfirmPrint;
    protected Label lblConfigMessage, lblErrorMsg, lblAMC, lblAMCName1, lblAMCName2, lblClientId, lblBroker, lblBrokerAddress, lblFormNo;
    protected Literal FTWebLiteral2, FTWebLiteral3, FTWebLiteral4, FTWebLiteral5;
    protected DropDownList ddlAMC, ddlScheme1, ddlScheme2, ddlScheme3, ddlScheme4, ddlScheme5;
    protected DropDownList ddlOnlineFolio1, ddlOnlineFolio2, ddlOnlineFolio3, ddlOnlineFolio4, ddlOnlineFolio5;
    protected TextBox txtExistingFolio1, txtExistingFolio2, txtExistingFolio3, txtExistingFolio4, txtExistingFolio5;
    protected TextBox txtExistingUnits1, txtExistingUnits2, txtExistingUnits3, txtExistingUnits4, txtExistingUnits5;
    protected RadioButtonList radMergewithOnline1, radMergewithOnline2, radMergewithOnline3, radMergewithOnline4, radMergewithOnline5;
    protected Button btnGo, btnSubmit, btnClear, btnPrint, btnBack;
    protected LinkButton lnkPrintOrder;
}
