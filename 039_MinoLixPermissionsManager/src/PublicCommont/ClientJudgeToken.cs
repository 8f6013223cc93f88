/*
 * Supplies the token collection passed as the credential argument to the service calls, holding
 * one Token whose fields are never set here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using System.Collections.ObjectModel;

namespace MinoLix.PermissionsManager.PublicCommont
{
    public class ClientJudgeToken
    {
        public ObservableCollection<Token> piToken
        {
            get { return CustomerInitialization(); }
        }

        ObservableCollection<Token> m_piToken = new ObservableCollection<Token>();
        Token MyToken = new Token();

        private ObservableCollection<Token> CustomerInitialization()
        {
            // Every read of piToken appends the same MyToken again, so after two reads the
            // collection holds that one instance twice.
            m_piToken.Add(MyToken);
            return m_piToken;
        }
    }
}
