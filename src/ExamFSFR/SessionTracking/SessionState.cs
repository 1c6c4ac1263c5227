/*
 * Holds private session fields: an error flag, a daily attempt count, a timestamp and three
 * control-state flags.
 */
using System;
using System.Windows.Forms;

namespace SessionTracking
{
    class SessionState
    {
        private bool _is_error;
        private int i_count_1day_attempt;
        private DateTime m_dt;
        private bool btnClose_Enabled;
        private bool tbLoginPassword_Enabled;
        private bool tbLoginPassword_ReadOnly;

        public SessionState()
        {
        }
    }
}
