using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// Mixable.
    /// </summary>
    public interface Mixable
    {
        /// <summary>
        /// Name used to display this object on the chemical mixer.
        /// For Substance, the name will be used.
        /// For Sign/Symptom, the selected sign/symptom will be the displayed name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Reactive groups used to work out hazards when mixing this item with others.
        /// </summary>
        List<ReactGroup> ReactGroups { get; }
    }
}
