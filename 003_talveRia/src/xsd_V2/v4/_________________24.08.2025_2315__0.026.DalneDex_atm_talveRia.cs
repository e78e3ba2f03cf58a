namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClaimIssueFSM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ClaimIssueFSM", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MarkedAPType {
        
        private VolumeMarkedProductType restFSMField;
        
        private VolumeMarkedProductType requestFSMField;
        
        private decimal totalVolumeAnhydrousSpiritField;
        
        private decimal totalVolumeMarkedAPField;
        
        /// <remarks/>
        public VolumeMarkedProductType RestFSM {
            get {
                return this.restFSMField;
            }
            set {
                this.restFSMField = value;
            }
        }
        
        /// <remarks/>
        public VolumeMarkedProductType RequestFSM {
            get {
                return this.requestFSMField;
            }
            set {
                this.requestFSMField = value;
            }
        }
        
        /// <remarks/>
        public decimal TotalVolumeAnhydrousSpirit {
            get {
                return this.totalVolumeAnhydrousSpiritField;
            }
            set {
                this.totalVolumeAnhydrousSpiritField = value;
            }
        }
        
        /// <remarks/>
        public decimal TotalVolumeMarkedAP {
            get {
                return this.totalVolumeMarkedAPField;
            }
            set {
                this.totalVolumeMarkedAPField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ChequeV3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ChequeV3", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Nomark {
        
        private string posIdentityField;
        
        private talveRia.xsdV2.ProductInfo_v2 productField;
        
        private decimal quantityField;
        
        private string eANField;
        
        private decimal priceField;
        
        /// <remarks/>
        public string PosIdentity {
            get {
                return this.posIdentityField;
            }
            set {
                this.posIdentityField = value;
            }
        }
        
        /// <remarks/>
        public talveRia.xsdV2.ProductInfo_v2 Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public decimal Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public string EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
        
        /// <remarks/>
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NotificationsBeginningTurnoverType {
        
        private string identityField;
        
        private NotificationsBeginningTurnoverTypeHeader headerField;
        
        private PositionCompositionProductsType[] compositionProductsField;
        
        private PositionIdentifyingDocumentsType[] identifyingDocumentsField;
        
        private PositionDeclarationType[] declarationField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public NotificationsBeginningTurnoverTypeHeader Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Position", IsNullable=false)]
        public PositionCompositionProductsType[] CompositionProducts {
            get {
                return this.compositionProductsField;
            }
            set {
                this.compositionProductsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Position", IsNullable=false)]
        public PositionIdentifyingDocumentsType[] IdentifyingDocuments {
            get {
                return this.identifyingDocumentsField;
            }
            set {
                this.identifyingDocumentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Position", IsNullable=false)]
        public PositionDeclarationType[] Declaration {
            get {
                return this.declarationField;
            }
            set {
                this.declarationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    public partial class NotificationsBeginningTurnoverTypeHeader {
        
        private string nUMBERField;
        
        private System.DateTime dateField;
        
        private string licenseRegNumberField;
        
        private string notifierField;
        
        private string producerField;
        
        private string fullNameField;
        
        private string fullNameManufacturerLanguageField;
        
        private decimal alcVolumeMinField;
        
        private bool alcVolumeMinFieldSpecified;
        
        private decimal alcVolumeMaxField;
        
        private bool alcVolumeMaxFieldSpecified;
        
        private decimal alcVolumeField;
        
        private bool alcVolumeFieldSpecified;
        
        private talveRia.xsdV2.WbUnitType unitTypeField;
        
        private string packageTypeField;
        
        private decimal capacityField;
        
        private bool capacityFieldSpecified;
        
        private string distinctiveCharacteristicsField;
        
        private decimal storageTemperatureMinField;
        
        private decimal storageTemperatureMaxField;
        
        private decimal storageHumidityMinField;
        
        private decimal storageHumidityMaxField;
        
        private string otherStorageCharacteristicsField;
        
        private string codAP231Field;
        
        private string codOKPD2Field;
        
        private string codTNVEDTSField;
        
        private string vidAP171FZField;
        
        private System.DateTime dateFirstDeliveryField;
        
        private string trademarkDetailsField;
        
        private string noteField;
        
        private string termsTransportationField;
        
        private string termsSaleField;
        
        private string termsDisposalField;
        
        private byte[] labelFotoField;
        
        /// <remarks/>
        public string NUMBER {
            get {
                return this.nUMBERField;
            }
            set {
                this.nUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public string LicenseRegNumber {
            get {
                return this.licenseRegNumberField;
            }
            set {
                this.licenseRegNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Notifier {
            get {
                return this.notifierField;
            }
            set {
                this.notifierField = value;
            }
        }
        
        /// <remarks/>
        public string Producer {
            get {
                return this.producerField;
            }
            set {
                this.producerField = value;
            }
        }
        
        /// <remarks/>
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        /// <remarks/>
        public string FullNameManufacturerLanguage {
            get {
                return this.fullNameManufacturerLanguageField;
            }
            set {
                this.fullNameManufacturerLanguageField = value;
            }
        }
        
        /// <remarks/>
        public decimal AlcVolumeMin {
            get {
                return this.alcVolumeMinField;
            }
            set {
                this.alcVolumeMinField = value;
                this.AlcVolumeMinSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlcVolumeMinSpecified {
            get {
                return this.alcVolumeMinFieldSpecified;
            }
            set {
                this.alcVolumeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal AlcVolumeMax {
            get {
                return this.alcVolumeMaxField;
            }
            set {
                this.alcVolumeMaxField = value;
                this.AlcVolumeMaxSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlcVolumeMaxSpecified {
            get {
                return this.alcVolumeMaxFieldSpecified;
            }
            set {
                this.alcVolumeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal AlcVolume {
            get {
                return this.alcVolumeField;
            }
            set {
                this.alcVolumeField = value;
                this.AlcVolumeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlcVolumeSpecified {
            get {
                return this.alcVolumeFieldSpecified;
            }
            set {
                this.alcVolumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public talveRia.xsdV2.WbUnitType UnitType {
            get {
                return this.unitTypeField;
            }
            set {
                this.unitTypeField = value;
            }
        }
        
        /// <remarks/>
        public string PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        /// <remarks/>
        public decimal Capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
                this.CapacitySpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacitySpecified {
            get {
                return this.capacityFieldSpecified;
            }
            set {
                this.capacityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string DistinctiveCharacteristics {
            get {
                return this.distinctiveCharacteristicsField;
            }
            set {
                this.distinctiveCharacteristicsField = value;
            }
        }
        
        /// <remarks/>
        public decimal StorageTemperatureMin {
            get {
                return this.storageTemperatureMinField;
            }
            set {
                this.storageTemperatureMinField = value;
            }
        }
        
        /// <remarks/>
        public decimal StorageTemperatureMax {
            get {
                return this.storageTemperatureMaxField;
            }
            set {
                this.storageTemperatureMaxField = value;
            }
        }
        
        /// <remarks/>
        public decimal StorageHumidityMin {
            get {
                return this.storageHumidityMinField;
            }
            set {
                this.storageHumidityMinField = value;
            }
        }
        
        /// <remarks/>
        public decimal StorageHumidityMax {
            get {
                return this.storageHumidityMaxField;
            }
            set {
                this.storageHumidityMaxField = value;
            }
        }
        
        /// <remarks/>
        public string OtherStorageCharacteristics {
            get {
                return this.otherStorageCharacteristicsField;
            }
            set {
                this.otherStorageCharacteristicsField = value;
            }
        }
        
        /// <remarks/>
        public string CodAP231 {
            get {
                return this.codAP231Field;
            }
            set {
                this.codAP231Field = value;
            }
        }
        
        /// <remarks/>
        public string CodOKPD2 {
            get {
                return this.codOKPD2Field;
            }
            set {
                this.codOKPD2Field = value;
            }
        }
        
        /// <remarks/>
        public string CodTNVEDTS {
            get {
                return this.codTNVEDTSField;
            }
            set {
                this.codTNVEDTSField = value;
            }
        }
        
        /// <remarks/>
        public string VidAP171FZ {
            get {
                return this.vidAP171FZField;
            }
            set {
                this.vidAP171FZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateFirstDelivery {
            get {
                return this.dateFirstDeliveryField;
            }
            set {
                this.dateFirstDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public string TrademarkDetails {
            get {
                return this.trademarkDetailsField;
            }
            set {
                this.trademarkDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <remarks/>
        public string TermsTransportation {
            get {
                return this.termsTransportationField;
            }
            set {
                this.termsTransportationField = value;
            }
        }
        
        /// <remarks/>
        public string TermsSale {
            get {
                return this.termsSaleField;
            }
            set {
                this.termsSaleField = value;
            }
        }
        
        /// <remarks/>
        public string TermsDisposal {
            get {
                return this.termsDisposalField;
            }
            set {
                this.termsDisposalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] LabelFoto {
            get {
                return this.labelFotoField;
            }
            set {
                this.labelFotoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OrgAddressTypeTR {
        
        private string descriptionField;
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OrgInfoRus_ClaimIssue {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FL", typeof(FLType_ClaimIssue))]
        [System.Xml.Serialization.XmlElementAttribute("UL", typeof(ULType_ClaimIssue))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OrgUrAddressTypeULFL {
        
        private string countryField;
        
        private string regionCodeField;
        
        private string descriptionField;
        
        /// <remarks/>
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string RegionCode {
            get {
                return this.regionCodeField;
            }
            set {
                this.regionCodeField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ReportDestructionAMFSM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ReportDestructionAMFSM", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionAMFSMType {
        
        private string identityField;
        
        private string causeOfDestructionField;
        
        private string sampleFSMField;
        
        private string markTypeField;
        
        private string rollNumberField;
        
        private string rangeNumberInRollField;
        
        private string rankField;
        
        private string startField;
        
        private string lastField;
        
        private string quantityRangeField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string CauseOfDestruction {
            get {
                return this.causeOfDestructionField;
            }
            set {
                this.causeOfDestructionField = value;
            }
        }
        
        /// <remarks/>
        public string SampleFSM {
            get {
                return this.sampleFSMField;
            }
            set {
                this.sampleFSMField = value;
            }
        }
        
        /// <remarks/>
        public string MarkType {
            get {
                return this.markTypeField;
            }
            set {
                this.markTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RollNumber {
            get {
                return this.rollNumberField;
            }
            set {
                this.rollNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RangeNumberInRoll {
            get {
                return this.rangeNumberInRollField;
            }
            set {
                this.rangeNumberInRollField = value;
            }
        }
        
        /// <remarks/>
        public string Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public string Last {
            get {
                return this.lastField;
            }
            set {
                this.lastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRange {
            get {
                return this.quantityRangeField;
            }
            set {
                this.quantityRangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionCompositionProductsType {
        
        private string identityField;
        
        private WbIngredientType ingredientTypeField;
        
        private string ingredientCodeField;
        
        private string ingredientNameField;
        
        private string shelfLifeField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public WbIngredientType IngredientType {
            get {
                return this.ingredientTypeField;
            }
            set {
                this.ingredientTypeField = value;
            }
        }
        
        /// <remarks/>
        public string IngredientCode {
            get {
                return this.ingredientCodeField;
            }
            set {
                this.ingredientCodeField = value;
            }
        }
        
        /// <remarks/>
        public string IngredientName {
            get {
                return this.ingredientNameField;
            }
            set {
                this.ingredientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ShelfLife {
            get {
                return this.shelfLifeField;
            }
            set {
                this.shelfLifeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionDeclarationType {
        
        private string identityField;
        
        private DeclarationVidType declarationtVidField;
        
        private string declarationNumberField;
        
        private System.DateTime dateValidityField;
        
        private bool dateValidityFieldSpecified;
        
        private System.DateTime dateExpirationField;
        
        private bool dateExpirationFieldSpecified;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public DeclarationVidType DeclarationtVid {
            get {
                return this.declarationtVidField;
            }
            set {
                this.declarationtVidField = value;
            }
        }
        
        /// <remarks/>
        public string DeclarationNumber {
            get {
                return this.declarationNumberField;
            }
            set {
                this.declarationNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateValidity {
            get {
                return this.dateValidityField;
            }
            set {
                this.dateValidityField = value;
                this.DateValiditySpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateValiditySpecified {
            get {
                return this.dateValidityFieldSpecified;
            }
            set {
                this.dateValidityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateExpiration {
            get {
                return this.dateExpirationField;
            }
            set {
                this.dateExpirationField = value;
                this.DateExpirationSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateExpirationSpecified {
            get {
                return this.dateExpirationFieldSpecified;
            }
            set {
                this.dateExpirationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionIdentifyingDocumentsType {
        
        private string identityField;
        
        private DocumentVidType documentVidField;
        
        private string documentNumberField;
        
        private byte[] electronicViewField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public DocumentVidType DocumentVid {
            get {
                return this.documentVidField;
            }
            set {
                this.documentVidField = value;
            }
        }
        
        /// <remarks/>
        public string DocumentNumber {
            get {
                return this.documentNumberField;
            }
            set {
                this.documentNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ElectronicView {
            get {
                return this.electronicViewField;
            }
            set {
                this.electronicViewField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoiceExportAM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoiceExportAM", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionInvoiceExportAMType {
        
        private string identityField;
        
        private string markTypeField;
        
        private string markTypeCodeField;
        
        private string rankField;
        
        private string startField;
        
        private string lastField;
        
        private string quantityRangeField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string MarkType {
            get {
                return this.markTypeField;
            }
            set {
                this.markTypeField = value;
            }
        }
        
        /// <remarks/>
        public string MarkTypeCode {
            get {
                return this.markTypeCodeField;
            }
            set {
                this.markTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public string Last {
            get {
                return this.lastField;
            }
            set {
                this.lastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRange {
            get {
                return this.quantityRangeField;
            }
            set {
                this.quantityRangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoiceIssueAM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoiceIssueAM", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionInvoiceIssueAMType {
        
        private string identityField;
        
        private string markTypeField;
        
        private string markTypeCodeField;
        
        private string rankField;
        
        private string startField;
        
        private string lastField;
        
        private string quantityRangeField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string MarkType {
            get {
                return this.markTypeField;
            }
            set {
                this.markTypeField = value;
            }
        }
        
        /// <remarks/>
        public string MarkTypeCode {
            get {
                return this.markTypeCodeField;
            }
            set {
                this.markTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public string Last {
            get {
                return this.lastField;
            }
            set {
                this.lastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRange {
            get {
                return this.quantityRangeField;
            }
            set {
                this.quantityRangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoicePlannedImport")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/InvoicePlannedImport", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionInvoicePlannedImportType {
        
        private string identityField;
        
        private string markTypeField;
        
        private string markTypeCodeField;
        
        private string rankField;
        
        private string startField;
        
        private string lastField;
        
        private string quantityRangeField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string MarkType {
            get {
                return this.markTypeField;
            }
            set {
                this.markTypeField = value;
            }
        }
        
        /// <remarks/>
        public string MarkTypeCode {
            get {
                return this.markTypeCodeField;
            }
            set {
                this.markTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public string Last {
            get {
                return this.lastField;
            }
            set {
                this.lastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRange {
            get {
                return this.quantityRangeField;
            }
            set {
                this.quantityRangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/RejectionNoticeFSM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/RejectionNoticeFSM", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PositionRejectionNoticeFSMType {
        
        private string identityField;
        
        private string rejectionReasonCodeField;
        
        private string rejectionReasonField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string RejectionReasonCode {
            get {
                return this.rejectionReasonCodeField;
            }
            set {
                this.rejectionReasonCodeField = value;
            }
        }
        
        /// <remarks/>
        public string RejectionReason {
            get {
                return this.rejectionReasonField;
            }
            set {
                this.rejectionReasonField = value;
            }
        }
    }
}
