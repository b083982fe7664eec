/*
 * Declares a callback contract with one method, incentivizeUsers, for implementers.
 */
namespace SelteMex{
interface IuserInIcentivizedCallback{
	void incentivizeUsers();
	}
	
}
