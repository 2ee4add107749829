/*
 * Runs one session against the generic services as a host would, printing each status code: user
 * information, login, package list, creation of a part, a query for parts and logout. Each call
 * answers with a Status and hands back its results by setting value on a holder the caller made,
 * so a holder is read only after its call.
 */
using System;

using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.collabdesigngenericimpl;
using com.quavanex.pprgenericws;

namespace example
{
	/**
	 * Does the web service host's part: creates the service and calls it.
	 */
	public class Example
	{
		/**
		 * @param iArguments the user name and password (designer and secret where none are given)
		 */
		public static void Main(string[] iArguments)
		{
			IPPRGenericServices2 services = new CollaborationGenericServicesImpl();
			UserNamePassword user = new UserNamePassword {
				userName = iArguments.Length > 0 ? iArguments[0] : "designer",
				password = iArguments.Length > 1 ? iArguments[1] : "secret" };
			ReplicaHolder environment = new ReplicaHolder();
			Status status = services.getUserInformation( user, environment);
			Console.WriteLine( "getUserInformation: " + status.statusCode);
			// Only the exact code OK lets the run go on to read the environment.
			if ( status.statusCode != "OK")
				return;
			Console.Write( environment.value);
			SessionTokenHolder session = new SessionTokenHolder();
			// getChild picks the first child named Environment, or null when there is none; the
			// token stored in session feeds every later call.
			Console.WriteLine( "sessionLogin: " + services.sessionLogin( user, environment.value.getChild( "Environment"), session).statusCode);
			PackageDefinitionArrayHolder packages = new PackageDefinitionArrayHolder();
			Console.WriteLine( "getPackagesDefinition: " + services.getPackagesDefinition( session.value, packages).statusCode);
			foreach ( PackageDefinition package in packages.value)
				Console.WriteLine( "\t" + package.name);
			// add returns the same replica, so the chain builds object with children Type = Part
			// and Name = Bracket.
			Replica part = new Replica( "object", null).add( new Replica( "Type", "Part")).add( new Replica( "Name", "Bracket"));
			Console.WriteLine( "createObject: " + services.createObject( session.value, part, new IdentifierHolder()).statusCode);
			SelectExpression parts = new SelectExpression { type = new ClassIdentifier { internalIdentifier = "Part" } };
			ReplicaHolder results = new ReplicaHolder();
			Console.WriteLine( "queryObjects: " + services.queryObjects( session.value, parts, 0, -1, results).statusCode);
			Console.Write( results.value);
			Console.WriteLine( "sessionLogout: " + services.sessionLogout( session.value).statusCode);
		}
	}
}
