using System.Linq;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class PolicyListViewModelTests
    {
        private static PolicyListViewModel.PolicyViewModel Row(string name, string lockedBy = null)
        {
            return new PolicyListViewModel.PolicyViewModel(new Policy { id = name, name = name, policyState = "Valid", lockedBy = lockedBy });
        }

        [Fact]
        public void SelectAllSelectsEveryRow()
        {
            var vm = new PolicyListViewModel();
            Assert.False(vm.IsAllSelected);
            vm.PolicyList.Add(Row("a"));
            vm.PolicyList.Add(Row("b"));
            vm.IsAllSelected = true;
            Assert.True(vm.PolicyList.All(p => p.IsSelected));
            Assert.True(vm.IsAllSelected);
            vm.PolicyList[0].IsSelected = false;
            Assert.False(vm.IsAllSelected);
        }
    }
}
