/*
 * Defines the XML shapes of an API's requests and responses, for use with XmlSerializer. Each
 * class maps one element, and each property maps a child element through its XmlElement name.
 * Every leaf value is typed as string, so reading a document never fails on number or date format,
 * and a missing element leaves its property null. Two root types, result and _Response, both bind
 * to a root element named result with different children, so the serializer type chosen decides
 * which children are read. Children the chosen type does not map are skipped by XmlSerializer by
 * default.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using Newtonsoft.Json;
using System.Net.Http;
using System.Collections.Generic;
using CefSharp;
using CefSharp.WinForms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// レスポンスXMLクラス ※全部文字列扱いとした
    /// </summary>
    [System.Xml.Serialization.XmlRoot("result")]
    public class result
    {
        /// <summary>
        /// The status child of the result root; its fields are described on the status class below.
        /// </summary>
        [System.Xml.Serialization.XmlElement("status")]
        public status status { get; set; }
        /// <summary>
        /// Holds the resultCode, the message list and the nested result payload, which carries the
        /// layout lists that a listing response returns.
        /// </summary>
        [System.Xml.Serialization.XmlElement("shopMngApiResponse")]
        public shopMngApiResponse shopMngApiResponse { get; set; }
        /// <summary>
        /// categoryGetResult declares no members, so reading the categoryGetResult element gives an
        /// instance with no values, or null when the element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("categoryGetResult")]
        public categoryGetResult categoryGetResult { get; set; }
        /// <summary>
        /// Like categoryGetResult, this type has no members, so only whether the element was
        /// present can be seen.
        /// </summary>
        [System.Xml.Serialization.XmlElement("categoryUpdateResult")]
        public categoryUpdateResult categoryUpdateResult{ get; set; }
    }

    /// <summary>
    /// カテゴリ更新 リクエストXML
    /// </summary>
    [System.Xml.Serialization.XmlRoot("request")]
    public class request
    {
        /// <summary>
        /// Serializing a request writes a request root with this single child; a null value is
        /// omitted, which leaves the root empty.
        /// </summary>
        [System.Xml.Serialization.XmlElement("categoryUpdateRequest")]
        public categoryUpdateRequest categoryUpdateRequest { get; set; }
    }

    /// <summary>
    /// カテゴリ更新 リクエストXML
    /// </summary>
    public class categoryUpdateRequest
    {
        /// <summary>
        /// The id is sent as text exactly as stored, so any formatting has to be done before it is
        /// assigned here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("categoryId")]
        public string categoryId{ get; set; }
        /// <summary>
        /// category has no members, so a non-null value serializes as an empty category element and
        /// a null value writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("category")]
        public category category{ get; set; }
    }

    /// <summary>
    /// カテゴリ詳細のXML
    /// </summary>
    public class category
    {
    }

    /// <summary>
    /// カテゴリ取得結果のXML
    /// </summary>
    public class categoryGetResult
    {
    }

    /// <summary>
    /// カテゴリ更新結果のXML
    /// </summary>
    public class categoryUpdateResult
    {
    }

    /// <summary>
    /// メッセージのXML
    /// </summary>
    public class resultMessage
    {
    }

    /// <summary>
    /// エラーメッセージのXML
    /// </summary>
    public class errorMessages
    {
        /// <summary>
        /// XmlElement on a list maps each errorMessage child directly under errorMessages, with no
        /// extra wrapper element; for example, two errorMessage children read as a list of two
        /// items, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("errorMessage")]
        public List<errorMessage> errorMessage { get; set; }

    }

    /// <summary>
    /// エラーメッセージのXML
    /// </summary>
    public class errorMessage
    {
        /// <summary>
        /// The error id and its text come in separate child elements; both stay null if the server
        /// omits them.
        /// </summary>
        [System.Xml.Serialization.XmlElement("errorId")]
        public string errorId { get; set; }
        /// <summary>
        /// Holds the message text of this error, paired with the errorId above.
        /// </summary>
        [System.Xml.Serialization.XmlElement("msg")]
        public string msg { get; set; }

    }

    /// <summary>
    /// 更新用カテゴリ詳細のXML
    /// </summary>
    public class categoryContent
    {
        /// <summary>
        /// Bundles the category id, main image URL and alt text, and three text blocks, all as raw
        /// strings with no encoding or escaping applied here beyond what XmlSerializer does on
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlElement("categoryId")]
        public string categoryId { get; set; }
        [System.Xml.Serialization.XmlElement("mainImageUrl")]
        public string mainImageUrl { get; set; }
        [System.Xml.Serialization.XmlElement("mainImageAlt")]
        public string mainImageAlt { get; set; }
        [System.Xml.Serialization.XmlElement("upperText")]
        public string upperText { get; set; }
        [System.Xml.Serialization.XmlElement("lowerText")]
        public string lowerText { get; set; }
        [System.Xml.Serialization.XmlElement("smartPhoneText")]
        public string smartPhoneText { get; set; }
    }

    /// <summary>
    /// レイアウト情報用のXML
    /// </summary>
    public class categoryLayout
    {
        /// <summary>
        /// Each field holds the id of a layout part for the category, as text.
        /// </summary>
        [System.Xml.Serialization.XmlElement("layoutFrameworkId")]
        public string layoutFrameworkId { get; set; }
        [System.Xml.Serialization.XmlElement("layoutCategoryMapId")]
        public string layoutCategoryMapId { get; set; }
        [System.Xml.Serialization.XmlElement("layoutTopTextId")]
        public string layoutTopTextId { get; set; }
        [System.Xml.Serialization.XmlElement("layoutLossLeaderId")]
        public string layoutLossLeaderId { get; set; }
        [System.Xml.Serialization.XmlElement("layoutCommonTextId")]
        public string layoutCommonTextId { get; set; }
        [System.Xml.Serialization.XmlElement("listingAreaId")]
        public string listingAreaId { get; set; }
    }

    /// <summary>
    /// ステータスのXML
    /// </summary>
    public class status
    {
        /// <summary>
        /// Four plain text fields followed by a repeated requests element; systemStatus and message
        /// are kept as sent, with no checking in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("interfaceId")]
        public string interfaceId { get; set; }
        [System.Xml.Serialization.XmlElement("systemStatus")]
        public string systemStatus { get; set; }
        [System.Xml.Serialization.XmlElement("message")]
        public string message { get; set; }
        [System.Xml.Serialization.XmlElement("requestId")]
        public string requestId { get; set; }
        /// <summary>
        /// Maps repeated sibling requests elements, each carrying one layoutCommonId, into this
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("requests")]
        public List<requests> requests { get; set; }

    }

    /// <summary>
    /// リクエストのXML
    /// </summary>
    public class requests
    {
        [System.Xml.Serialization.XmlElement("layoutCommonId")]
        public string layoutCommonId { get; set; }
    }

    /// <summary>
    /// カテゴリ一覧取得のレスポンス詳細
    /// </summary>
    public class shopMngApiResponse
    {
        /// <summary>
        /// resultCode stays text, so callers compare it as a string rather than as a number.
        /// </summary>
        [System.Xml.Serialization.XmlElement("resultCode")]
        public string resultCode { get; set; }
        [System.Xml.Serialization.XmlElement("resultMessageList")]
        public resultMessageList resultMessageList { get; set; }
        /// <summary>
        /// The child element is named result, the same as the document root, but it is read as
        /// resultItem, not as the root result class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("result")]
        public resultItem result { get; set; }

    }

    /// <summary>
    /// メッセージリストのXML
    /// </summary>
    public class resultMessageList
    {
        /// <summary>
        /// This maps a single resultMessage; resultMessage has no members, so its content is not
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlElement("resultMessage")]
        public resultMessage resultMessage { get; set; }

    }

    /// <summary>
    /// カテゴリ一覧取得API受け皿用
    /// </summary>
    public class resultItem
    {
        /// <summary>
        /// Each property is a wrapper for one kind of layout element; an absent wrapper leaves its
        /// property null, so the lists under it cannot be reached through it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("shopLayoutCommonList")]
        public shopLayoutCommonList shopLayoutCommonList { get; set; }
        [System.Xml.Serialization.XmlElement("layoutCategoryMapList")]
        public layoutCategoryMapList layoutCategoryMapList { get; set; }
        [System.Xml.Serialization.XmlElement("layoutTextSmallList")]
        public layoutTextSmallList layoutTextSmallList { get; set; }
        [System.Xml.Serialization.XmlElement("layoutTextLargeList")]
        public layoutTextLargeList layoutTextLargeList { get; set; }
        [System.Xml.Serialization.XmlElement("layoutLossLeaderList")]
        public layoutLossLeaderList layoutLossLeaderList { get; set; }

    }


    /// <summary>
    /// 全結果
    /// </summary>
    public class shopLayoutCommonList
    {
        /// <summary>
        /// Each shopLayoutCommon child under shopLayoutCommonList becomes one list item.
        /// </summary>
        [System.Xml.Serialization.XmlElement("shopLayoutCommon")]
        public List<shopLayoutCommon> shopLayoutCommon { get; set; }

    }

    /// <summary>
    /// 共通レイアウト
    /// </summary>
    public class shopLayoutCommon
    {
        [System.Xml.Serialization.XmlElement("layoutCommonId")]
        public string layoutCommonId { get; set; }
        /// <summary>
        /// defaultFlag is the raw flag text; no conversion to bool happens here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("defaultFlag")]
        public string defaultFlag { get; set; }
        [System.Xml.Serialization.XmlElement("name")]
        public string name { get; set; }
        [System.Xml.Serialization.XmlElement("captionHeader")]
        public string captionHeader { get; set; }
        [System.Xml.Serialization.XmlElement("captionFooter")]
        public string captionFooter { get; set; }
        [System.Xml.Serialization.XmlElement("captionLeft")]
        public string captionLeft { get; set; }
        /// <summary>
        /// lastUpdate is kept as the raw text sent, not parsed as a date.
        /// </summary>
        [System.Xml.Serialization.XmlElement("lastUpdate")]
        public string lastUpdate { get; set; }
    }

    /// <summary>
    /// カテゴリマップ
    /// </summary>
    public class layoutCategoryMapList
    {
        /// <summary>
        /// Repeated layoutCategoryMap children are collected here in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("layoutCategoryMap")]
        public List<layoutCategoryMap> layoutCategoryMap { get; set; }

    }

    /// <summary>
    /// カテゴリマップ
    /// </summary>
    public class layoutCategoryMap
    {
        /// <summary>
        /// shopId is text, like every other field of the category map.
        /// </summary>
        [System.Xml.Serialization.XmlElement("shopId")]
        public string shopId { get; set; }
        [System.Xml.Serialization.XmlElement("categoryMapId")]
        public string categoryMapId { get; set; }
        [System.Xml.Serialization.XmlElement("name")]
        public string name { get; set; }
        [System.Xml.Serialization.XmlElement("defaultFlag")]
        public string defaultFlag { get; set; }
        [System.Xml.Serialization.XmlElement("lastUpdate")]
        public string lastUpdate { get; set; }
    }

    /// <summary>
    /// 小見出し
    /// </summary>
    public class layoutTextSmallList
    {
        /// <summary>
        /// Same pattern as the other lists: one item per layoutTextSmall child, with no wrapper
        /// element between them.
        /// </summary>
        [System.Xml.Serialization.XmlElement("layoutTextSmall")]
        public List<layoutTextSmall> layoutTextSmall { get; set; }

    }

    /// <summary>
    /// 小見出し
    /// </summary>
    public class layoutTextSmall
    {
        [System.Xml.Serialization.XmlElement("textSmallId")]
        public string textSmallId { get; set; }
        [System.Xml.Serialization.XmlElement("name")]
        public string name { get; set; }
        [System.Xml.Serialization.XmlElement("text")]
        public string text { get; set; }
        /// <summary>
        /// textLink is separate from text, so the heading text and its link are read independently.
        /// </summary>
        [System.Xml.Serialization.XmlElement("textLink")]
        public string textLink { get; set; }
        [System.Xml.Serialization.XmlElement("defaultFlag")]
        public string defaultFlag { get; set; }
        [System.Xml.Serialization.XmlElement("lastUpdate")]
        public string lastUpdate { get; set; }

    }

    /// <summary>
    /// 大見出し
    /// </summary>
    public class layoutTextLargeList
    {
        /// <summary>
        /// Same pattern as layoutTextSmallList: one item per layoutTextLarge child, in document
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("layoutTextLarge")]
        public List<layoutTextLarge> layoutTextLarge { get; set; }

    }

    /// <summary>
    /// 大見出し
    /// </summary>
    public class layoutTextLarge
    {
        [System.Xml.Serialization.XmlElement("textLargeId")]
        public string textLargeId { get; set; }
        [System.Xml.Serialization.XmlElement("name")]
        public string name { get; set; }
        [System.Xml.Serialization.XmlElement("text")]
        public string text { get; set; }
        [System.Xml.Serialization.XmlElement("textLink")]
        public string textLink { get; set; }
        [System.Xml.Serialization.XmlElement("defaultFlag")]
        public string defaultFlag { get; set; }
        [System.Xml.Serialization.XmlElement("lastUpdate")]
        public string lastUpdate { get; set; }

    }


    /// <summary>
    /// 目玉枠
    /// </summary>
    public class layoutLossLeaderList
    {
        /// <summary>
        /// One item per layoutLossLeader child, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("layoutLossLeader")]
        public List<layoutLossLeader> layoutLossLeader { get; set; }

    }

    /// <summary>
    /// 目玉枠
    /// </summary>
    public class layoutLossLeader
    {
        [System.Xml.Serialization.XmlElement("shopId")]
        public string shopId { get; set; }
        [System.Xml.Serialization.XmlElement("lossLeaderId")]
        public string lossLeaderId { get; set; }
        [System.Xml.Serialization.XmlElement("name")]
        public string name { get; set; }
        /// <summary>
        /// The image and display settings below are numbers or flags in text form, so reading them
        /// never fails when a value is blank.
        /// </summary>
        [System.Xml.Serialization.XmlElement("imageSize")]
        public string imageSize { get; set; }
        [System.Xml.Serialization.XmlElement("imageScaleStandard")]
        public string imageScaleStandard { get; set; }
        [System.Xml.Serialization.XmlElement("dispItemFlag")]
        public string dispItemFlag { get; set; }
        [System.Xml.Serialization.XmlElement("dispPriceFlag")]
        public string dispPriceFlag { get; set; }
        [System.Xml.Serialization.XmlElement("textPosition")]
        public string textPosition { get; set; }
        /// <summary>
        /// wrapLength and imageCols are strings too, so they must be converted before any
        /// arithmetic.
        /// </summary>
        [System.Xml.Serialization.XmlElement("wrapLength")]
        public string wrapLength { get; set; }
        [System.Xml.Serialization.XmlElement("imageCols")]
        public string imageCols { get; set; }
        [System.Xml.Serialization.XmlElement("defaultFlag")]
        public string defaultFlag { get; set; }
        [System.Xml.Serialization.XmlElement("lastUpdate")]
        public string lastUpdate { get; set; }
    }

    /// <summary>
    /// APIからのレスポンスXMLクラス
    /// </summary>
    [System.Xml.Serialization.XmlRoot("result")]
    public class _Response
    {
        /// <summary>
        /// Property names start with an underscore, but the XmlElement names set the wire names, so
        /// renaming a property does not change the XML as long as the attribute stays.
        /// </summary>
        [System.Xml.Serialization.XmlElement("status")]
        public _ResponsStatus _status { get; set; }
        [System.Xml.Serialization.XmlElement("errors")]
        public _ResponsErrors _errors { get; set; }
        [System.Xml.Serialization.XmlElement("coupon")]
        public _ResponsCoupon _coupon { get; set; }
    }

    /// <summary>
    /// ステータス
    /// </summary>
    public class _ResponsStatus
    {
        [System.Xml.Serialization.XmlElement("interfaceId")]
        public string _interfaceId { get; set; }
        [System.Xml.Serialization.XmlElement("systemStatus")]
        public string _systemStatus { get; set; }
        /// <summary>
        /// This property is named _messages while the element is message, one value rather than a
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("message")]
        public string _messages { get; set; }
        [System.Xml.Serialization.XmlElement("requestId")]
        public string _requestId { get; set; }
    }

    /// <summary>
    /// エラーリスト
    /// </summary>
    public class _ResponsErrors
    {
        /// <summary>
        /// errors maps a single error child into one _ResponsError, not a list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("error")]
        public _ResponsError _error { get; set; }
    }

    /// <summary>
    /// エラー
    /// </summary>
    public class _ResponsError
    {
        /// <summary>
        /// The error code is read as text, so a code with leading zeros keeps them.
        /// </summary>
        [System.Xml.Serialization.XmlElement("code")]
        public string _code { get; set; }
        [System.Xml.Serialization.XmlElement("message")]
        public string _message { get; set; }
    }

    /// <summary>
    /// クーポン
    /// </summary>
    public class _ResponsCoupon
    {
        /// <summary>
        /// The coupon code and its PC URL are read as plain strings; the URL is not checked or
        /// decoded here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("couponCode")]
        public string _couponCode { get; set; }
        [System.Xml.Serialization.XmlElement("pcGetUrl")]
        public string _pcGetUrl { get; set; }
    }
}
