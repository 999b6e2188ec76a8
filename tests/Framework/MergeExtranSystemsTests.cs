using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.Framework
{
    /// <summary>
    /// Synchronising two systems of data objects as EvdaniaSystem.Merge does it.
    /// </summary>
    public class MergeExtranSystemsTests
    {
        /// <summary>
        /// A merge started for empty fields only fills the target's empty fields and keeps its filled ones.
        /// </summary>
        [Fact]
        public void OnlyEmptyFieldsKeepsFilledTargetValues()
        {
            var quelle = new ExtranSystem();
            var ziel = new ExtranSystem();
            quelle.Add(new ValidateResult { Message = "neu", Objektname = "Schacht 1" });
            var vorhanden = new ValidateResult { Message = "alt" };
            ziel.Add(vorhanden);

            new MergeExtranSystems(quelle, ziel).Start(EMergeOption.UpdateOnly, true);

            Assert.Equal("alt", vorhanden.Message);
            Assert.Equal("Schacht 1", vorhanden.Objektname);
        }
    }
}
