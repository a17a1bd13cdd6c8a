/*
 * Binds one account to a plugin: the working form is built first, since the template form takes
 * it. Start, stop and reset all go to the working form.
 */
using System.Threading.Tasks;

namespace Obsalin
{
	public class AppPlugin : IPlugin2
	{
		public readonly Account Account;

		public readonly FrmIndonetworkCoId FrmPlugin;

		public readonly FrmTemplate FrmTemplate;

		public AppPlugin(Account account, dynamic frmMenu)
		{
			Account = account;
			FrmPlugin = new FrmIndonetworkCoId(account, frmMenu);
			FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
		}

		public string Name()
		{
			// Joins the account code and id around a separator string returned by SERT.
			return Account.Code + global::Module1.SERT("쉦", 734511687) + Account.Id;
		}

		public FrmTemplate PluginForm()
		{
			return FrmTemplate;
		}

		public void Stop()
		{
			FrmPlugin.Close();
		}

		public void ResetCount()
		{
			FrmPlugin.ResetCount();
		}

		public async Task Start()
		{
			FrmPlugin.Start();
		}
	}
}
