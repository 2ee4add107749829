/*
 * Declares the operations of the generic web service. Each answers with a Status and returns its
 * results by setting value on holder arguments, named with an o, that the caller creates; inputs
 * are named with an i. All but getUserInformation and sessionLogin take a SessionToken first, so
 * the order is: get the environment replica, log in with a child of it to get a token, use the
 * token, then log out.
 */
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws.pprvisualdef;

namespace com.quavanex.pprgenericws
{
	/**
	 * The PPR generic web service: the operations that CollaborationGenericServicesImpl documents.
	 */
	public interface IPPRGenericServices2
	{
		Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oEnvironment);
		Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId);
		Status sessionLogout(SessionToken iSessionId);
		Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages);
		Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes);
		Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition);
		Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes);
		/// <summary>
		/// Plural form of getAttributesDefinition: each ClassAndExtensions pairs a class with its
		/// extensions, and the attributes of all of them come back in one replica holder.
		/// </summary>
		Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes);
		Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionHolder oDisplayCharacteristics);
		/// <summary>
		/// Each PPRDisplayDefinition given back pairs attributeIdentifiers with displayBehaviors
		/// index by index.
		/// </summary>
		Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionArrayHolder oDisplayCharacteristics);
		Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier);
		Status createObjects(SessionToken iSessionId, Replica replica, IdentifierArrayHolder oObjectIdentifiers);
		Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier);
		Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers);
		/// <summary>
		/// Takes its data as a replica and gives back nothing but the Status.
		/// </summary>
		Status updateObjects(SessionToken iSessionId, Replica replica);
		Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults);
		Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults);
		Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount);
		Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults);
		/// <summary>
		/// Each count operation takes the arguments of the expand operation of the same name but
		/// fills an IntHolder instead of a replica holder; iDirection is a DirEnum, Upwards 1,
		/// Downwards 2 or Any 3.
		/// </summary>
		Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities);
		Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults);
		Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities);
		/// <summary>
		/// Unlike the three operations above, this one takes iNumberOfLevels before
		/// iSelectExpression, so positional callers must swap the two.
		/// </summary>
		Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults);
		Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument);
		/// <summary>
		/// Same arguments as getDocumentStream plus a MimeInfoHolder for the document's MIME type.
		/// </summary>
		Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument);
		Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL);
	}
}
