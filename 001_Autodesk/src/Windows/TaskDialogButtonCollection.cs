/*
 * Keeps a task dialog's buttons in order and adds a bulk append for whole collections of buttons.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// Represents a collection of <see cref="TaskDialogButton"/> objects.
    /// </summary>
    [ PublicApi ]
    public class TaskDialogButtonCollection : Collection<TaskDialogButton>
    {
        [ PrivateUseOnly ]
        public void AddRange( ICollection<TaskDialogButton> buttons )
        {
            // Each button is appended in the source's order; duplicates are kept and an empty
            // source adds nothing.
            foreach (var button in buttons)
            {
                Add( button );
            }
        }
    }
}
