/*
 * Defines the buffered document service contract: login, document search, save and delete,
 * thumbnails, user, group, role, department, category, tag, address book and notification
 * management, and logs. Many operations declare the base IDocRequest as their parameter or the
 * base IDocResponse as their result, so the actual derived types must be listed as
 * ServiceKnownType attributes on the contract. The file bytes do not go through this contract: a
 * client first streams them to IDocumentFileOperations.UploadFile under a temp name, then calls
 * SaveDoc with a DocRequest whose Doc.TempFilePath holds that name, as StreamManager does.
 */
using System.ServiceModel;
using Document.Library;

namespace Document.Operations.Interface
{
    // Each derived request or response type sent where a signature names IDocRequest or
    // IDocResponse must appear here. For example, a DocDeptRoleResponse sent as an IDocResponse
    // fails to serialize if it is not listed. DeletedDocVerExtended is listed as well, although it
    // is neither a request nor a response.
    [ServiceContract]
    [ServiceKnownType(typeof(DeptRequest))]
    [ServiceKnownType(typeof(DocAddressBookRequest))]
    [ServiceKnownType(typeof(DocCategoryRequest))]
    [ServiceKnownType(typeof(DocChangePasswordRequest))]
    [ServiceKnownType(typeof(DocCustomerRequest))]
    [ServiceKnownType(typeof(DocDeptRoleRequest))]
    [ServiceKnownType(typeof(DocEMailRequest))]
    [ServiceKnownType(typeof(DocGroupUserRequest))]
    [ServiceKnownType(typeof(DocListRequest))]
    [ServiceKnownType(typeof(DocRequest))]
    [ServiceKnownType(typeof(DocUpdateRequest))]
    [ServiceKnownType(typeof(DocUserGroupRequest))]
    [ServiceKnownType(typeof(DocUserGroupRoleRequest))]
    [ServiceKnownType(typeof(DocUserRequest))]
    [ServiceKnownType(typeof(DocUserRoleRequest))]
    [ServiceKnownType(typeof(DocUserTokenRequest))]
    [ServiceKnownType(typeof(EMailRequest))]
    [ServiceKnownType(typeof(IssConfigRequest))]
    [ServiceKnownType(typeof(NotificationRequest))]
    [ServiceKnownType(typeof(PaymentRequest))]
    [ServiceKnownType(typeof(StorageRequest))]
    [ServiceKnownType(typeof(TagGroupRequest))]
    [ServiceKnownType(typeof(UpdateFilenameRequest))]
    [ServiceKnownType(typeof(UpgradeSubscriptionRequest))]
    [ServiceKnownType(typeof(WinServiceRequest))]
    [ServiceKnownType(typeof(CanSaveDocResponse))]
    [ServiceKnownType(typeof(CustomerDeletedResponse))]
    [ServiceKnownType(typeof(DeletedDocListResponse))]
    [ServiceKnownType(typeof(DeletedDocResponse))]
    [ServiceKnownType(typeof(DeptResponse))]
    [ServiceKnownType(typeof(DocAccessLogResponse))]
    [ServiceKnownType(typeof(DocAddressBookResponse))]
    [ServiceKnownType(typeof(DocCategoryResponse))]
    [ServiceKnownType(typeof(DocCountByCatReportResponse))]
    [ServiceKnownType(typeof(DocCustomerResponse))]
    [ServiceKnownType(typeof(DocDeptRoleResponse))]
    [ServiceKnownType(typeof(DocExceptionLogResponse))]
    [ServiceKnownType(typeof(DocGroupUserResponse))]
    [ServiceKnownType(typeof(DocListResponse))]
    [ServiceKnownType(typeof(DocLoginLogResponse))]
    [ServiceKnownType(typeof(DocMailLogResponse))]
    [ServiceKnownType(typeof(DocMethodLogResponse))]
    [ServiceKnownType(typeof(DocResponse))]
    [ServiceKnownType(typeof(DocSubsLogResponse))]
    [ServiceKnownType(typeof(DocTagResponse))]
    [ServiceKnownType(typeof(DocUserGroupResponse))]
    [ServiceKnownType(typeof(DocUserGroupRoleResponse))]
    [ServiceKnownType(typeof(DocUserResponse))]
    [ServiceKnownType(typeof(DocUserRoleResponse))]
    [ServiceKnownType(typeof(IssConfigResponse))]
    [ServiceKnownType(typeof(LdapInfoResponse))]
    [ServiceKnownType(typeof(LoginAuthenticationResponse))]
    [ServiceKnownType(typeof(LoginResponse))]
    [ServiceKnownType(typeof(NotificationResponse))]
    [ServiceKnownType(typeof(PaymentResponse))]
    [ServiceKnownType(typeof(SaveDocResponse))]
    [ServiceKnownType(typeof(StorageResponse))]
    [ServiceKnownType(typeof(TagGroupResponse))]
    [ServiceKnownType(typeof(TagListResponse))]
    [ServiceKnownType(typeof(UpdateFilenameResponse))]
    [ServiceKnownType(typeof(WinServiceResponse))]
    [ServiceKnownType(typeof(DeletedDocVerExtended))]
    public interface IDocumentOperations
    {
        // One of the few operations that take a request type other than IDocRequest or a derived
        // class of it.
        [OperationContract]
        LoginAuthenticationResponse LoginAuthentication(LoginAuthenticationRequest req);

        // Declared with the base IDocRequest, so whatever derived request the client sends must be
        // among the known types above.
        [OperationContract]
        DocResponse DeleteDoc(IDocRequest req);

        [OperationContract]
        DocResponse UpdateDocInfo(DocUpdateRequest req);

        [OperationContract]
        DocResponse GetDocInfo(IDocRequest req);

        [OperationContract]
        DocListResponse SearchDoc(IDocRequest req);

        [OperationContract]
        DocCategoryResponse GetCategoryList(IDocRequest req);

        [OperationContract]
        DocUserRoleResponse GetUserRoleList(IDocRequest req);

        [OperationContract]
        DocUserGroupRoleResponse GetUserGroupRoleList(IDocRequest req);

        [OperationContract]
        DocAccessLogResponse SearchAccessLog(IDocRequest req);

        // The Dml operations return the base IDocResponse, so a caller can read only the base
        // fields unless it casts to a listed derived type.
        [OperationContract]
        IDocResponse UserRoleDml(DocUserRoleRequest req);

        [OperationContract]
        IDocResponse UserGroupRoleDml(DocUserGroupRoleRequest req);

        [OperationContract]
        IDocResponse CategoryDml(DocCategoryRequest req);

        [OperationContract]
        DocGroupUserResponse GetGroupUserList(IDocRequest req);

        [OperationContract]
        IDocResponse UserGroupDml(DocUserGroupRequest req);

        [OperationContract]
        DocUserResponse GetUserList(IDocRequest req);

        [OperationContract]
        DocUserGroupResponse GetUserGroupList(IDocRequest req);

        [OperationContract]
        IDocResponse UserDml(DocUserRequest req);

        [OperationContract]
        IDocResponse SendDocsByEMail(DocEMailRequest req);

        [OperationContract]
        IDocResponse SendDocsByLink(DocEMailRequest req);

        [OperationContract]
        DocAddressBookResponse GetAddressList(IDocRequest req);

        // Login, ForgotPassword and the Get and Search operations share the plain IDocRequest
        // parameter; only the operation name tells them apart.
        [OperationContract]
        LoginResponse Login(IDocRequest req);

        [OperationContract]
        IDocResponse AddressBookDml(DocAddressBookRequest req);

        [OperationContract]
        IDocResponse UpdateCustomer(DocCustomerRequest req);

        [OperationContract]
        IDocResponse ChangePassword(DocChangePasswordRequest req);

        [OperationContract]
        IDocResponse ForgotPassword(IDocRequest req);

        // Takes the same DocRequest as SaveDoc but returns CanSaveDocResponse.
        [OperationContract]
        CanSaveDocResponse CanSaveDoc(DocRequest req);

        // StreamManager.Save calls this after all parts are uploaded and throws a DocException
        // when Success is false.
        [OperationContract]
        SaveDocResponse SaveDoc(DocRequest req);

        [OperationContract]
        DocResponse GetDocThumb(IDocRequest req);

        [OperationContract]
        DocResponse GetDocMobileThumb(IDocRequest req);

        [OperationContract]
        IDocResponse ChangeThumbnail(DocRequest req);

        // Takes no request, so it carries no credentials, unlike most operations.
        [OperationContract]
        bool IsAlive();

        [OperationContract]
        DocCustomerResponse GetCustomer(IDocRequest req);

        [OperationContract]
        DocCountByCatReportResponse SearchDocCountByCat(IDocRequest req);

        [OperationContract]
        TagGroupResponse GetTagGroupList(IDocRequest req);

        [OperationContract]
        IDocResponse TagGroupDml(TagGroupRequest req);

        [OperationContract]
        NotificationResponse GetNotificationList(IDocRequest req);

        [OperationContract]
        IDocResponse NotificationDml(NotificationRequest req);

        [OperationContract]
        DeptResponse GetDeptList(IDocRequest req);

        [OperationContract]
        IDocResponse DeptDml(DeptRequest req);

        [OperationContract]
        DocDeptRoleResponse GetDeptRoleList(IDocRequest req);

        // Takes DocDeptRoleRequest directly, the type holding DeptExtRole and DeptRoleList.
        [OperationContract]
        IDocResponse DeptRoleDml(DocDeptRoleRequest req);

        [OperationContract]
        LdapInfoResponse GetLdapInfo(IDocRequest req);

        [OperationContract]
        DeletedDocListResponse SearchDeletedDoc(IDocRequest req);

        [OperationContract]
        DeletedDocResponse GetDeletedDocInfo(IDocRequest req);

        // Takes an UpdateFilenameRequest and returns an UpdateFilenameResponse; both are on the
        // known-type list above.
        [OperationContract]
        UpdateFilenameResponse UpdateFilenameWithTag(UpdateFilenameRequest req);
    }
}
