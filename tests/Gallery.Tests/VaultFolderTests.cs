using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.ImageVault;
using IXVEVO.CUE.Gallery.MyDocsTab;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	// Preferences > Digital Negative > Browse... opens the vault folder dialog, whose folder tree is
	// DirectoryTreeView (the My Documents tab's tree).
	public class VaultFolderTests
	{
		// The tree opens at the vault's folder inside its panel; a folder picked under the "/" root fills
		// the Folder box with its path; collapsing the branch that holds the picked folder selects that branch.
		[Fact]
		public void TheVaultFolderTreeOpensAtTheVaultAndTakesAPickedFolder()
		{
			string picked = NewTempFolder();
			try
			{
				using (SelectImageVaultFolder dialog = new SelectImageVaultFolder(ImageVault.VaultLocation))
				{
					dialog.Show();
					DirectoryTreeView tree = (DirectoryTreeView)typeof(SelectImageVaultFolder).GetField("_DirectoryTreeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
					Assert.Equal(ImageVault.VaultLocation, tree.strRootNodesFromLabelToRealPath(tree.SelectedNode.FullPath));
					Assert.True(tree.Right <= tree.Parent.ClientSize.Width, "tree " + tree.Bounds + " in " + tree.Parent.ClientSize);

					Assert.NotNull(tree.ExpandPath(picked, true));
					Assert.Equal(picked, dialog.Controls["_SelectedFolder"].Text);

					TreeNode root = tree.SelectedNode;
					while (root.Parent != null)
						root = root.Parent;
					root.Collapse();
					Assert.Same(root, tree.SelectedNode);
					Assert.Equal(tree.strRootNodesFromLabelToRealPath(root.FullPath), dialog.Controls["_SelectedFolder"].Text);
				}
			}
			finally
			{
				Directory.Delete(picked);
			}
		}
	}
}
