// Stand-in for the native document/rendering engine's own C++ types that EngineInterop handles only
// through pointers (views, documents, controllers, tables, mail merge, e-card, printing, ...).
// Empty structs (the code passes them around as pointers and reads fields by offset), and the nested enums it
// casts to and from int.

public partial struct BrokerGuid { }
public partial struct ColorBrokerId { }
public partial struct ColorEffectId { }
public partial struct ColorTableId { }
public partial struct ConstIteratorBase { }
public partial struct CopyableRefOb { }
public partial struct CopyableRefOl { }
public partial struct CursorBase { }
public partial struct CursorChain { }
public partial struct CustomColorId { }
public partial struct DeviceModeHolder { }
public partial struct DoubleRatio { }
public partial struct EngineRefHolder { }
public partial struct EventHandleHolder { }
public partial struct EventPlanner
{
    public partial struct CAddress { }
    public partial struct CEvent { }
    public partial struct CEventList { }
    public partial struct CFamily { }
    public partial struct CFamilyList { }
    public partial struct CPerson { }
    public partial struct CPersonIDArray { }
    public partial struct CPersonList { }
    public partial struct CReminder { }
    public partial struct CReminderList { }
    public partial struct EngineData { }
}
public partial struct FaceHandle { }
public partial struct FloatPoint { }
public partial struct FloatRect { }
public partial struct FormatHolder { }
public partial struct GroupHolder { }
public partial struct GsItem { }
public partial struct GsPair { }
public partial struct IPreviewView { }
public partial struct IntIterator { }
public partial struct IntPoint { }
public partial struct IntRect { }
public partial struct IntVector { }
public partial struct IteratorBaseWrapper { }
public partial struct LayerUICommand { }
public partial struct ListContainer
{
    public partial struct ListIterator2 { }
    public partial struct ListIteratorBase { }
}
public partial struct ListCursor { }
public partial struct ListIterBaseWrapper { }
public partial struct ListIterState { }
public partial struct ListIterator { }
public partial struct ListIterator2 { }
public partial struct ListNodeAllocator { }
public partial struct ListNodeIterator { }
public partial struct MailMergeDocumentOp
{
    public partial struct MailMergeTag { }
    public enum eMergeDataSourceType { kMergeSource_Merged }
}
public partial struct MapDocumentOnBlankOp
{
    public partial struct BlankLayoutInfo { }
}
public partial struct MonetDocumentPreviewView { }
public partial struct MonetPreviewWnd
{
    public enum INPUTFLAGS {  }
}
public partial struct MonetPrintPreviewView { }
public partial struct NodePtrAllocator { }
public partial struct ObjectBase { }
public partial struct ObjectHandle { }
public partial struct PANet_Application { }
public partial struct PAPERSTOCK_INFO { }
public partial struct PhotoFramePreviewWnd { }
public partial struct PreviewDocumentHelper { }
public partial struct PrintDocument { }
public partial struct PrintDocumentMailMerge { }
public partial struct PrintDocumentOnBlank { }
public partial struct PrintDocumentOnBlankMailMerge { }
public partial struct PrintDocumentOnDocDocument { }
public partial struct RecordCursor { }
public partial struct RecordRangeIterator { }
public partial struct ResourceBrokerId { }
public partial struct RulerPane { }
public partial struct RulerTickPane { }
public partial struct SelectionList
{
    public partial struct SelectionIterator { }
    public partial struct SelectionRange { }
}
public partial struct SelectionListNodes
{
    public partial struct _Node { }
}
public partial struct TemplateHolder { }
public partial struct TreeList
{
    public partial struct const_iterator { }
}
public partial struct TreeValue { }
public partial struct aca { }
public partial struct acb { }
public partial struct ach { }
public partial struct ack { }
public partial struct acm { }
public partial struct acq { }
public partial struct acr { }
public partial struct act { }
public partial struct acu { }
public partial struct acv { }
public partial struct add_DataSource { }
public partial struct aim_factorybase { }
public partial struct app_BasicDocument
{
    public enum ReportTypeEnum {  }
    public partial struct XPrintDialogSetting { }
}
public partial struct app_BasicView { }
public partial struct app_DocumentWindow { }
public partial struct app_PPreview { }
public partial struct app_ViewDropTarget { }
public partial struct avm_AVIFile { }
public partial struct avm_AVIVideoMixer { }
public partial struct avm_DissolveImageGenerator { }
public partial struct avm_IImageGenerator { }
public partial struct cal_Helper { }
public partial struct clp_ClipBoard { }
public partial struct clp_Format { }
public partial struct cui_PAPrintDialog
{
    public enum CloseReasonType {  }
    public enum ModeType {  }
}
public partial struct cui_RulerControl
{
    public enum Unit {  }
}
public partial struct dd { }
public partial struct doc_CommandController { }
public partial struct doc_DocDocument
{
    public partial struct DirtyObjectEvent { }
    public partial struct DocumentDestroyed { }
    public partial struct Event { }
}
public partial struct doc_IRuntimeDocContainer { }
public partial struct doc_PrintSettings { }
public partial struct eff_ColorCustom { }
public partial struct eff_ColorEffect { }
public partial struct eff_ColorEffectBroker { }
public partial struct eml_EcardData
{
    public enum TimingIndex {  }
}
public partial struct eml_EcardFaceData { }
public partial struct eml_EcardSoundData { }
public partial struct eml_EcardVideoComposer { }
public partial struct flt_Filters { }
public partial struct mai_MAPIRecipientVector { }
public partial struct mai_SimpleMAPI { }
public partial struct mre_ColorTable { }
public partial struct mre_ResourceBroker { }
public partial struct pa_Report { }
public partial struct pa_RuntimeDocContainer { }
public partial struct pf_Editor { }
public partial struct prm_PrintEngine { }
public partial struct prs_Broker { }
public partial struct prs_PersistentObject { }
public partial struct prs_PersistentObjectIterator { }
public partial struct prs_PersistentStore { }
public partial struct rep_GraphicObject { }
public partial struct rep_GraphicObjectExtension { }
public partial struct tbl_CellIndex { }
public partial struct tbl_PropertyName { }
public partial struct tbl_Range { }
public partial struct tbl_RangeIterator { }
public partial struct tbl_Span { }
public partial struct tbl_Table { }
public partial struct tbl_TableElement { }
public partial struct tpl_Data { }
public partial struct tpl_Templates { }
public partial struct trkr_Button
{
    public partial struct ButtonEnabledState { }
    public partial struct Event { }
    public partial struct RectChanged { }
}
public partial struct trkr_Frame { }
public partial struct typ_AbstractEvent { }
public partial struct typ_Color { }
public partial struct typ_ColorTable { }
public partial struct typ_DateTime { }
public partial struct typ_GUID { }
public partial struct typ_Observer { }
public partial struct typ_String { }
public partial struct typ_Subject { }
public partial struct typ_Unit { }
public partial struct uip_OptionsProfile
{
    public partial struct ShowTabControlChange { }
}
public partial struct umm_AddressBookDataSource { }
public partial struct umm_ClearObjectOperator { }
public partial struct umm_ClipboardDataSource { }
public partial struct umm_DataSource
{
    public enum LOAD_RESULT { LOAD_OK, LOAD_NO_RECORDS, LOAD_ERROR }
}
public partial struct umm_DelimitedTextDataSource { }
public partial struct umm_MergeOperator { }
public partial struct umm_RangeOfFacesOperator { }
public partial struct umm_ReplacePerFaceOperator { }
public partial struct umm_ReplaceTagsOperator { }
public partial struct umm_TranslateObjectOperator { }
public partial struct vcw_BasicTextView { }
public partial struct vcw_ContainingView { }
public partial struct vcw_DisplayBuffer { }
public partial struct vcw_Selection { }
public partial struct vcw_SelectionRecord { }
public partial struct vcw_TextView { }
public partial struct vcw_TextWrapView { }
public partial struct vcw_ViewContext
{
    public partial struct Event { }
    public partial struct SelectionAboutToBeSet { }
}
public partial struct vcw_ViewVars { }
public partial struct vcw_WrapView { }
public partial struct xw { }
