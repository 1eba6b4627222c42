/*
 * Fixes ListToAdapterConverterBase to BindingRecyclerViewAdapter as its adapter type and adds no
 * members of its own.
 */
using Calcium.UI.Elements.ValueConverters;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml.Data;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.UI.Controls
{
    public class RecyclerViewAdapterConverter
        : ListToAdapterConverterBase<BindingRecyclerViewAdapter>
    {
    }
}
