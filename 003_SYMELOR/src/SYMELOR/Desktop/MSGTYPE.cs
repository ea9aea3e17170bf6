namespace SYMELOR.Desktop
{
    /// <summary>
    /// Kinds of MSG; the name is the first word of the message text.
    /// </summary>
    enum MSGTYPE
    {
        NONE,
        ROLL_IN,
        ROLL_OUT,
        GRPCMN_ON,
        GRPCMN_OFF,
        ONEWAY_ON,
        ONEWAY_OFF,
        BIZ_ON,
        BIZ_OFF,
        ONEWAY_REQ_DIGEST,
        ONEWAY_CHANGE_DNAME,
        BIZ_REQ_DIGEST,
        BIZ_CHANGE_DNAME,
        BIZ_CREATE_MEMBER,
        BIZ_DELETE_MEMBER,
        BIZ_DELETE_AND_CREATE,
        BIZ_MOVE_TO_NEW
    }
}
