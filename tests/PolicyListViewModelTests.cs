/*
 * Exercises PolicyListViewModel without a server. Rows are built from Policy objects in the Valid
 * state and added straight to PolicyList. The tests then drive IsSelected and IsAllSelected and
 * read the button flags, the selection count and the LastUpdated text. The sort tests run the
 * list's non-generic comparers through ComparerOf inside LINQ OrderBy, checking where rows with a
 * blank date or name land in each direction.
 */
using System.Linq;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.PolicyList;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class PolicyListViewModelTests
    {
        /// <summary>
        /// The name serves as both id and name; with lockedBy left null, the tests treat the row as
        /// unlocked.
        /// </summary>
        private static PolicyListViewModel.PolicyViewModel Row(string name, string lockedBy = null, string lastUpdated = null)
        {
            return new PolicyListViewModel.PolicyViewModel(new Policy { id = name, name = name, policyState = "Valid", lockedBy = lockedBy, lastUpdated = lastUpdated });
        }

        private static PolicyListViewModel List(params PolicyListViewModel.PolicyViewModel[] rows)
        {
            var vm = new PolicyListViewModel();
            foreach (var row in rows)
            {
                vm.PolicyList.Add(row);
            }
            return vm;
        }

        [Fact]
        public void SelectAllSelectsEveryRow()
        {
            var vm = List();
            // An empty list reports false here, not the vacuous true that All gives over no rows.
            Assert.False(vm.IsAllSelected);
            vm = List(Row("a"), Row("b"));
            // Setting the flag pushes the selection onto every row; clearing one row below turns
            // the flag false again.
            vm.IsAllSelected = true;
            Assert.True(vm.PolicyList.All(p => p.IsSelected));
            Assert.True(vm.IsAllSelected);
            vm.PolicyList[0].IsSelected = false;
            Assert.False(vm.IsAllSelected);
        }

        [Fact]
        public void ButtonsFollowTheSelectionAndTheLocks()
        {
            // Only the second row has a lockedBy value, so it is the locked one.
            var vm = List(Row("free"), Row("locked", "someone"));
            Assert.False(vm.IsRemoveButtonEnabled);
            Assert.False(vm.IsEditButtonEnabled);
            Assert.False(vm.IsUnlockButtonEnabled);

            // With just the unlocked row selected, remove and edit are on and unlock is off.
            vm.PolicyList[0].IsSelected = true;
            Assert.True(vm.IsRemoveButtonEnabled);
            Assert.True(vm.IsEditButtonEnabled);
            Assert.False(vm.IsUnlockButtonEnabled);

            vm.PolicyList[0].IsSelected = false;
            // With just the locked row selected, edit turns off and unlock turns on.
            vm.PolicyList[1].IsSelected = true;
            Assert.False(vm.IsEditButtonEnabled);
            Assert.True(vm.IsUnlockButtonEnabled);

            // With a mixed pair selected, edit and unlock are both expected off while remove stays
            // on and the count reads 2.
            vm.PolicyList[0].IsSelected = true;
            Assert.True(vm.IsRemoveButtonEnabled);
            Assert.False(vm.IsEditButtonEnabled);
            Assert.False(vm.IsUnlockButtonEnabled);
            Assert.Equal(2, vm.SelectedItemsCount);
        }

        [Theory]
        [InlineData("9999-12-31T00:00:00")]
        [InlineData("not a date")]
        public void LastUpdatedIsBlankForNeverOrBadText(string lastUpdated)
        {
            // Both the 9999-12-31 stamp and text that does not parse as a date are expected to
            // show as an empty string.
            Assert.Equal("", Row("a", null, lastUpdated).LastUpdated);
        }

        [Fact]
        public void SortByDatePutsBlankDatesLastDescendingAndFirstAscending()
        {
            var older = Row("older", null, "2020-01-01T00:00:00");
            var newer = Row("newer", null, "2021-01-01T00:00:00");
            // This row's LastUpdated is blank, so it sorts as a blank date: after both dated rows
            // when descending, and before them when ascending.
            var never = Row("never", null, "9999-12-31T00:00:00");

            // Passing false selects descending order. The input is shuffled so that the expected
            // newer, older, blank order comes from the comparer and not from OrderBy's stable
            // order.
            var descending = new[] { never, older, newer }.OrderBy(x => x, new ComparerOf(new SortPolicyUpdatedDate(false))).ToList();
            Assert.Equal(new[] { newer, older, never }, descending);
            var ascending = new[] { newer, never, older }.OrderBy(x => x, new ComparerOf(new SortPolicyUpdatedDate(true))).ToList();
            Assert.Equal(new[] { never, older, newer }, ascending);
        }

        [Fact]
        public void SortByNamePutsBlankNamesLastDescendingAndFirstAscending()
        {
            var a = Row("a");
            var b = Row("b");
            var blank = Row("");

            // The same placement rule applied to names: the blank name is last for descending and
            // first for ascending.
            var descending = new[] { blank, a, b }.OrderBy(x => x, new ComparerOf(new SortOtherPolicyItem(SortOtherPolicyItem.PolicyItemColumn.Name, false))).ToList();
            Assert.Equal(new[] { b, a, blank }, descending);
            var ascending = new[] { b, blank, a }.OrderBy(x => x, new ComparerOf(new SortOtherPolicyItem(SortOtherPolicyItem.PolicyItemColumn.Name, true))).ToList();
            Assert.Equal(new[] { blank, a, b }, ascending);
        }

        /// <summary>
        /// Adapts the list's non-generic IComparer sorters to the generic IComparer that OrderBy
        /// takes, passing each pair straight through.
        /// </summary>
        private class ComparerOf : System.Collections.Generic.IComparer<PolicyListViewModel.PolicyViewModel>
        {
            private readonly System.Collections.IComparer _Comparer;

            public ComparerOf(System.Collections.IComparer comparer)
            {
                _Comparer = comparer;
            }

            public int Compare(PolicyListViewModel.PolicyViewModel x, PolicyListViewModel.PolicyViewModel y)
            {
                return _Comparer.Compare(x, y);
            }
        }
    }
}
