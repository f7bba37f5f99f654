/*
 * Holds where a share goes: a user-wall flag that starts true, and a list of profiles.
 * SetUploadModeToFriends only clears the flag. AddUploadTarget appends profiles as given,
 * duplicates included.
 */
using System.Collections.Generic;

namespace ShareModule.Facebook
{
    public class FBWizard_UploadTarget
    {
        bool m_bUserWall;

        List<FBProfile> m_listUploadTarget;

        public FBWizard_UploadTarget()
        {
            m_bUserWall = true;
            m_listUploadTarget = new List<FBProfile>();
        }

        public bool IsTargetUserWall
        {
            get
            {
                return m_bUserWall;
            }
            set
            {
                m_bUserWall = value;
            }
        }

        public List<FBProfile> UploadTarget
        {
            get
            {
                // The getter rebuilds an empty list if the field is null, so callers always get a
                // non-null list.
                if (m_listUploadTarget == null)
                {
                    m_listUploadTarget = new List<FBProfile>();
                }
                return m_listUploadTarget;
            }
        }

        public void AddUploadTarget(FBProfile target)
        {
            m_listUploadTarget.Add(target);
        }

        public void SetUploadModeToFriends()
        {
            m_bUserWall = false;
        }
    }
}
