/*
 * Builds a text message that describes a user action, such as turning a mode on or off or changing
 * a registered name. The constructor stamps the time and an encoded sender. Each MSG_ method sets
 * the type and arguments and returns the same object, so calls can be chained onto new MSG().
 * ToString then flattens everything into one space-separated line.
 */
using System;
using System.Text;

namespace SYMELOR.Desktop
{
    class MSG
    {
        public MSGTYPE MsgType = MSGTYPE.NONE;
        public string dest="symelor";
        public string[] argument;
        public string timeStamp;
        public string timeStampMS;
        public string sender;

        public MSG()
        {
            MsgType = MSGTYPE.NONE;
            dest = "symelor";
            // sender holds Options.userID after it has passed through KeyProviderDLL.easyEncrypt,
            // not the raw ID.
            sender = KeyProviderDLL.KeyProviderDLL.easyEncrypt(Options.userID);
            argument = new string[] { };
            // timeStamp has second precision and is what ToString writes; timeStampMS adds
            // milliseconds and is not part of ToString's output.
            timeStamp = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");
            timeStampMS = System.DateTime.Now.ToString("yyyyMMdd-HHmmss.fff");
        }

        public MSG MSG_ROLLIN()
        {
            MsgType = MSGTYPE.ROLL_IN;
            return this;
        }

        public MSG MSG_ROLLOUT()
        {
            MsgType = MSGTYPE.ROLL_OUT;
            return this;

        }

        //エリア探索ON/OFF
        public MSG MSG_ChangeGrpCMN(bool bOn)
        {
            if (bOn)
            {
                MsgType = MSGTYPE.GRPCMN_ON;
            }
            else
            {
                MsgType = MSGTYPE.GRPCMN_OFF;
            }
            return this;
        }

        //ターゲット探索ON/OFF
        public MSG MSG_ChangeOneway(bool bOn)
        {
            if (bOn)
            {
                MsgType = MSGTYPE.ONEWAY_ON;
            }
            else
            {
                MsgType = MSGTYPE.ONEWAY_OFF;
            }

            return this;
        }

        //ビジネスON/OFF
        public MSG MSG_ChangeBiz(bool bOn)
        {
            if (bOn)
            {
                MsgType = MSGTYPE.BIZ_ON;
            }
            else
            {
                MsgType = MSGTYPE.BIZ_OFF;
            }
            return this;
        }

        //ターゲット探索サーバ登録情報問合せ
        public MSG MSG_Oneway_ReqDigest(string selectParam)
        {
            MsgType = MSGTYPE.ONEWAY_REQ_DIGEST;
            // Each builder replaces argument as a whole, so calling two builders on one object
            // keeps only the last one's type and arguments.
            argument = new string[] {  selectParam };
            return this;
        }


        //ターゲットサーバの登録DNAME変更
        public MSG MSG_Oneway_ReqChangeDName(string orgDName, string NewDName)
        {
            MsgType = MSGTYPE.ONEWAY_CHANGE_DNAME;
            argument = new string[] { orgDName, NewDName };

            return this;
        }

        public MSG MSG_Biz_ReqDigest(string selectParam)
        {
            MsgType = MSGTYPE.BIZ_REQ_DIGEST;
            argument = new string[] {  selectParam };
            return this;
        }

        public MSG MSG_Biz_Change_DName (string memberId,string dName)
        {
            MsgType = MSGTYPE.BIZ_CHANGE_DNAME;
            argument = new string[] { memberId, dName };
            return this;
        }

        public MSG MSG_Biz_Create_Member(string dName)
        {
            MsgType = MSGTYPE.BIZ_CREATE_MEMBER;
            argument = new string[] { dName };
            return this;
        }

        public MSG MSG_Biz_Delete_Member(string memberId)
        {
            MsgType = MSGTYPE.BIZ_DELETE_MEMBER;
            argument = new string[] { memberId };
            return this;
        }

        public MSG MSG_Biz_Delete_and_Create(string memberId ,string dName)
        {
            MsgType = MSGTYPE.BIZ_DELETE_AND_CREATE;
            argument = new string[] { memberId, dName };
            return this;
        }

        public MSG MSG_Biz_Move_to_New(string memberId , string dName)
        {
            MsgType = MSGTYPE.BIZ_MOVE_TO_NEW;
            argument = new string[] { memberId, dName };
            return this;
        }

        /// <summary>
        /// Writes the type name, timestamp, destination, sender and then each argument, separated
        /// by single spaces. For example, MSG_Biz_Create_Member("A") produces BIZ_CREATE_MEMBER,
        /// the timestamp, symelor, the sender and then A.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("" + this.MsgType + " " + this.timeStamp + " " + this.dest + " " + this.sender + " ");
            foreach (string s in this.argument)
            {
                sb.Append(s + " ");
            }
            // Every field and argument is followed by a space, so dropping the last character
            // removes the trailing one. With no arguments it removes the space after sender.
            sb.Length--;
            return sb.ToString();
        }
    }
}
